/*
 * Converts setup-model AB lines into card-model ABLine objects for the protobuf export. The public
 * list overload maps each line through the private per-line Map. That method starts from the
 * object built by the unique entity mapper and copies the geometry, bounding data, projection,
 * variable numbers, defined-type values, tram line attributes and tagged entity onto it. Each
 * nested part is handled by an injected mapper or a static converter, and the mappers are held in
 * readonly fields shared by every call.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using ODM = RallaRia.CommonDataFramework.ObjectModel.Setup;
using PM = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class AbLineMapper : IAbLineMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IPointMapper _pointMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly ISpatialProjectionMapper _spatialProjectionMapper;
        private readonly ITramLineAttributesMapper _tramLineAttributesMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IClientMapper _clientMapper;

        /// <summary>
        /// Chains to the injecting constructor with new default instances of all eight mappers.
        /// </summary>
        public AbLineMapper() : this(new UniqueEntityMapper(), new PointMapper(), new MbrMapper(), new SpatialProjectionMapper(),
            new TramLineAttributesMapper(), new FieldMapper(), new FarmMapper(), new ClientMapper())
        {
        }

        public AbLineMapper(IUniqueEntityMapper uniqueEntityMapper, IPointMapper pointMapper, IMbrMapper mbrMapper, ISpatialProjectionMapper spatialProjectionMapper, ITramLineAttributesMapper tramLineAttributesMapper, IFieldMapper fieldMapper, IFarmMapper farmMapper, IClientMapper clientMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _pointMapper = pointMapper;
            _mbrMapper = mbrMapper;
            _spatialProjectionMapper = spatialProjectionMapper;
            _tramLineAttributesMapper = tramLineAttributesMapper;
            _fieldMapper = fieldMapper;
            _farmMapper = farmMapper;
            _clientMapper = clientMapper;
        }

        public List<ABLine> Map(List<ODM.ABLine> ablines)
        {
            // A null list gives an empty list rather than null. Otherwise each line is mapped in
            // input order by the private overload chosen through Select.
            return ablines == null ? new List<ABLine>() : ablines.Select(Map).ToList();
        }

        private ABLine Map(ODM.ABLine abLine)
        {
            // The base object comes from the unique entity mapper rather than a spatial item
            // mapper. That is why the Mbr and SpatialProjection members are filled in explicitly
            // further down.
            var mapped = _uniqueEntityMapper.Map<ODM.ABLine, ABLine>(abLine);
            mapped.APoint = _pointMapper.Map(abLine.APoint);
            mapped.BPoint = _pointMapper.Map(abLine.BPoint);
            mapped.Slope = abLine.Slope;
            mapped.NumberOfSegments = abLine.NumberOfSegments;
            mapped.Mbr = _mbrMapper.Map(abLine.Mbr);
            mapped.SpatialProjection = _spatialProjectionMapper.Map(abLine.SpatialProjection);
            mapped.EastShiftComponent = VariableNumberConverter.Convert(abLine.EastShiftComponent);
            mapped.Heading = VariableNumberConverter.Convert(abLine.Heading);
            mapped.NorthShiftComponent = VariableNumberConverter.Convert(abLine.NorthShiftComponent);
            // SaveMethod and SignalType go through DefinedTypeValueConverter. The numeric heading
            // and shift components instead pass through VariableNumberConverter.
            mapped.SaveMethod = DefinedTypeValueConverter.Convert(abLine.SaveMethod);
            mapped.SignalType = DefinedTypeValueConverter.Convert(abLine.SignalType);
            mapped.TramLineAttributes = _tramLineAttributesMapper.Map(abLine.TramLineAttributes);
            mapped.TaggedEntity = MapTaggedEntity(abLine.TaggedEntity);
            return mapped;
        }

        /// <summary>
        /// Resolves the tagged entity by runtime type, checking Field, then Farm, then Client, and
        /// the first match wins. A null entity or any other type maps to null.
        /// </summary>
        private UniqueEntity MapTaggedEntity(ODM.UniqueEntity taggedEntity)
        {
            var result = taggedEntity as ODM.Field;
            if (result != null) return _fieldMapper.Map(result);

            var farm = taggedEntity as ODM.Farm;
            if (farm != null) return _farmMapper.Map(farm);

            var client = taggedEntity as ODM.Client;
            return client != null ? _clientMapper.Map(client) : null;
        }
    }
}
