/*
 * Converts a defined-type value into an ADAPT EnumeratedValue. The representation goes through the
 * representation mapper, and the member's domain tag, cast to int, becomes the code while its
 * domain id becomes the value.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.CommonDataFramework.AdaptMapper.Export.Representation;
using EnumerationMember = AgGateway.ADAPT.ApplicationDataModel.Representations.EnumerationMember;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class EnumeratedValueMapper : IEnumeratedValueMapper
    {
        private readonly IRepresentationMapper _representationMapper;
        public EnumeratedValueMapper() : this(new RepresentationMapper())
        {
        }

        public EnumeratedValueMapper(IRepresentationMapper representationMapper)
        {
            _representationMapper = representationMapper;
        }

        public EnumeratedValue Map(DefinedTypeValue definedTypeValue)
        {
            // Null input gives null, not an empty EnumeratedValue.
            if (definedTypeValue == null)
            {
                return null;
            }

            // The as cast leaves Representation null when the mapped representation is not an
            // enumerated one.
            var adaptRepresentation = _representationMapper.Map(definedTypeValue.Representation) as EnumeratedRepresentation;

            // The member stays null when the source has none, so the result may carry a
            // representation but no value.
            EnumerationMember enumerationMember = null;
            if (definedTypeValue.EnumerationMember != null)
            {
                enumerationMember = new EnumerationMember
                {
                    Code = (int)definedTypeValue.EnumerationMember.DomainTag,
                    Value = definedTypeValue.EnumerationMember.DomainId
                };
            }

            return new EnumeratedValue
            {
                Representation = adaptRepresentation, Value = enumerationMember
            };
        }
    }
}
