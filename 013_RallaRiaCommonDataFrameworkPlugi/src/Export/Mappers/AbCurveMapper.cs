/*
 * Converts setup-model AB curves into card-model ABCurve objects for the protobuf export. The list
 * overload sends each curve through the private per-curve Map. That method lets the spatial item
 * mapper build the base object, then fills in the points, segment count, slope, the three variable
 * numbers, tram line attributes and tagged entity. The helper mappers live in readonly fields that
 * are set once by a constructor and shared by every call.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using ODM = RallaRia.CommonDataFramework.ObjectModel.Setup;
using PM = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class AbCurveMapper : IAbCurveMapper
    {
        private readonly ISpatialItemMapper _spatialItemMapper;
        private readonly IPointMapper _pointMapper;
        private readonly ITramLineAttributesMapper _tramLineAttributesMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IClientMapper _clientMapper;

        /// <summary>
        /// Chains to the injecting constructor with new default mappers, so both constructors fill
        /// the same fields.
        /// </summary>
        public AbCurveMapper() : this(new SpatialItemMapper(), new PointMapper(), new TramLineAttributesMapper(),
            new FarmMapper(), new FieldMapper(), new ClientMapper())
        {
        }

        public AbCurveMapper(ISpatialItemMapper spatialItemMapper, IPointMapper pointMapper, ITramLineAttributesMapper tramLineAttributesMapper, IFarmMapper farmMapper, IFieldMapper fieldMapper, IClientMapper clientMapper)
        {
            _spatialItemMapper = spatialItemMapper;
            _pointMapper = pointMapper;
            _tramLineAttributesMapper = tramLineAttributesMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _clientMapper = clientMapper;
        }

        public List<ABCurve> Map(List<ODM.ABCurve> abCurves)
        {
            // A null list gives an empty list, not null. Otherwise Select resolves to the private
            // per-curve overload and keeps input order and count.
            return abCurves == null ? new List<ABCurve>() : abCurves.Select(Map).ToList();
        }

        private ABCurve Map(ODM.ABCurve abCurve)
        {
            // The spatial item mapper creates the result, so only the curve-specific members below
            // are written on top of what it sets.
            var mapped = _spatialItemMapper.Map<ODM.ABCurve, ABCurve>(abCurve);
            mapped.APoint = _pointMapper.Map(abCurve.APoint);
            mapped.BPoint = _pointMapper.Map(abCurve.BPoint);
            mapped.NumberOfSegments = abCurve.NumberOfSegments;
            mapped.Slope = abCurve.Slope;
            mapped.Heading = VariableNumberConverter.Convert(abCurve.Heading);
            mapped.EastShiftComponent = VariableNumberConverter.Convert(abCurve.EastShiftComponent);
            mapped.NorthShiftComponent = VariableNumberConverter.Convert(abCurve.NorthShiftComponent);
            mapped.TramLineAttribute = _tramLineAttributesMapper.Map(abCurve.TramLineAttribute);
            mapped.TaggedEntity = MapTaggedEntity(abCurve.TaggedEntity);
            return mapped;
        }

        /// <summary>
        /// Tests the runtime type in the order Field, Farm, Client and returns the first match
        /// mapped by its own mapper. A null entity, or one of any other type, gives null because
        /// every as-cast then yields null.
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
