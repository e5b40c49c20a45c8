/*
 * Turns an ADAPT enumerated representation value into a DefinedTypeValue. The value pairs the
 * domain id of its mapped representation with the enumeration's text value, and the injected
 * representation mapper supplies that domain id.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Representation;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class DefinedTypeMapper : IDefinedTypeMapper
    {
        private readonly IRepresentationMapper _representationMapper;

        public DefinedTypeMapper()
            : this(new RepresentationMapper())
        {
        }

        public DefinedTypeMapper(IRepresentationMapper representationMapper)
        {
            _representationMapper = representationMapper;
        }

        public DefinedTypeValue Map(RepresentationValue value)
        {
            // Any value that is not an EnumeratedValue becomes null through the as-cast, so the
            // overload below returns null for it.
            return Map(value as EnumeratedValue);
        }

        public DefinedTypeValue Map(EnumeratedValue enumeratedValue)
        {
            if (enumeratedValue == null)
            {
                return null;
            }

            var representation = _representationMapper.Map(enumeratedValue.Representation);
            // A missing enumeration member yields an empty string rather than null.
            var value = enumeratedValue.Value != null ? enumeratedValue.Value.Value : string.Empty;

            return new DefinedTypeValue(representation.DomainId, value);
        }
    }
}
