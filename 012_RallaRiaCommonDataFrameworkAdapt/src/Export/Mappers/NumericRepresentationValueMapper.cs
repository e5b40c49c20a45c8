/*
 * Converts a framework VariableNumber into an ADAPT NumericRepresentationValue. The representation
 * goes through the injected representation mapper. The source value and the DomainID of its source
 * unit are carried across as a NumericValue. A null input yields null, and the spatial record
 * mapper's heading and distance steps rely on that to skip absent readings.
 */
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Representation;
using RallaRia.Representation.RepresentationSystem;
using UnitOfMeasure = AgGateway.ADAPT.ApplicationDataModel.Common.UnitOfMeasure;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class NumericRepresentationValueMapper :INumericRepresentationValueMapper
    {
        private readonly IRepresentationMapper _representationMapper;

        public NumericRepresentationValueMapper() : this(new RepresentationMapper())
        {
        }

        public NumericRepresentationValueMapper(IRepresentationMapper representationMapper)
        {
            _representationMapper = representationMapper;
        }

        public NumericRepresentationValue Map(VariableNumber varNumber)
        {
            if (varNumber == null)
                return null;

            var varRep = _representationMapper.Map(varNumber.Representation);
            // One unit object is built from the source unit's DomainID and shared by the value and
            // UserProvidedUnitOfMeasure, so both report the same code; a null SourceUnitOfMeasure
            // throws here.
            var unitOfMeasure = new UnitOfMeasure { Code = varNumber.SourceUnitOfMeasure.DomainID };

            var varVal = new NumericValue(unitOfMeasure, varNumber.SourceValue);

            return new NumericRepresentationValue(varRep, varVal) { UserProvidedUnitOfMeasure = unitOfMeasure };
        }

    }
}
