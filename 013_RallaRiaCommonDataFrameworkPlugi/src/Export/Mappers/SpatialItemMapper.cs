/*
 * Turns a setup spatial item into a card-model spatial item of a subtype chosen by the caller. The
 * unique-entity mapper first creates the result and copies the base fields. Then the bounding
 * rectangle is rebuilt side by side through the number converter, and the signal type goes through
 * the defined-type converter. Finally, the geometry collection is encoded as well-known binary by
 * the injected converter.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb;
using MBR = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.MBR;
using SpatialItem = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.SpatialItem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class SpatialItemMapper : ISpatialItemMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IWkbConverter<IEnumerable<Setup.Geometry>> _wkbConverter;

        public SpatialItemMapper() : this(new UniqueEntityMapper(), new GeometriesWkbConverter()) { }

        public SpatialItemMapper(IUniqueEntityMapper uniqueEntityMapper, IWkbConverter<IEnumerable<Setup.Geometry>> wkbConverter)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _wkbConverter = wkbConverter;
        }

        /// <summary>
        /// A null item throws ArgumentNullException here instead of returning null, unlike the
        /// single-item mappers that pass null through, so callers must check first. TFrom and TTo
        /// are passed unchanged to the unique-entity mapper.
        /// </summary>
        public TTo Map<TFrom, TTo>(TFrom spatialItem)
            where TFrom : Setup.SpatialItem
            where TTo : SpatialItem, new()
        {
            if (spatialItem == null)
                throw new ArgumentNullException(nameof(spatialItem));

            var result = _uniqueEntityMapper.Map<TFrom, TTo>(spatialItem);

            result.Mbr = MapMbr(spatialItem.Mbr);

            result.SignalType = DefinedTypeValueConverter.Convert(spatialItem.SignalType);

            result.WellKnownBinary = _wkbConverter.ToWkb(spatialItem.GeometryCollection);
            return result;
        }

        private MBR MapMbr(Setup.MBR mbr)
        {
            // A missing bounding rectangle leaves Mbr null; otherwise each of the four sides is
            // converted independently.
            if (mbr == null)
                return null;

            return new MBR
            {
                North = VariableNumberConverter.Convert(mbr.North),
                South = VariableNumberConverter.Convert(mbr.South),
                East = VariableNumberConverter.Convert(mbr.East),
                West = VariableNumberConverter.Convert(mbr.West)
            };
        }
    }
}
