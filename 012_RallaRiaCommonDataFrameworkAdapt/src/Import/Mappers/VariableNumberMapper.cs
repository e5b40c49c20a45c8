using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Representation;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using IRepresentationMapper = RallaRia.CommonDataFramework.AdaptMapper.Import.Representation.IRepresentationMapper;
using RepresentationMapper = RallaRia.CommonDataFramework.AdaptMapper.Import.Representation.RepresentationMapper;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    /// Converts exchange numeric values into variable numbers. The unit is found by the unit code
    /// of the value, and the value keeps that unit as its source unit.
    /// </summary>
    public class VariableNumberMapper : IVariableNumberMapper
    {
        private readonly IRepresentationMapper _representationMapper;

        public VariableNumberMapper() : this(new RepresentationMapper())
        {
        }

        public VariableNumberMapper(IRepresentationMapper representationMapper)
        {
            _representationMapper = representationMapper;
        }

        /// <summary>
        /// A missing value gives null.
        /// </summary>
        public VariableNumber Map(NumericRepresentationValue value)
        {
            if (value?.Value == null)
            {
                return null;
            }

            return Map(value, _representationMapper.Map(value.Representation));
        }

        public VariableNumber Map(NumericRepresentationValue value, VariableRepresentation representation)
        {
            if (value?.Value == null)
            {
                return null;
            }

            var unitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures[value.Value.UnitOfMeasure.Code];
            return new VariableNumber(representation, unitOfMeasure, value.Value.Value);
        }

        /// <summary>
        /// Only numeric values convert; any other value gives null.
        /// </summary>
        public VariableNumber Map(RepresentationValue value)
        {
            return Map(value as NumericRepresentationValue);
        }
    }
}
