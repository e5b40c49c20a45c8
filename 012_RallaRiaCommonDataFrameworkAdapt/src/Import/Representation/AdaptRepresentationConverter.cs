/*
 * Routes an ADAPT representation to the matching overload of the injected representation mapper,
 * chosen by its runtime type. Numeric representations become variable representations, and
 * enumerated ones become defined representations. Any other kind yields null.
 */
using AgGateway.ADAPT.ApplicationDataModel.Representations;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Representation
{
    public class AdaptRepresentationConverter : IAdaptRepresentationConverter
    {
        private readonly IRepresentationMapper _representationMapper;

        public AdaptRepresentationConverter() : this(new RepresentationMapper()) { }

        public AdaptRepresentationConverter(IRepresentationMapper representationMapper)
        {
            _representationMapper = representationMapper;
        }

        public RallaRia.Representation.RepresentationSystem.Representation MapRepresentation(AgGateway.ADAPT.ApplicationDataModel.Representations.Representation representation)
        {
            if(representation is NumericRepresentation)
            {
                return _representationMapper.Map(representation as NumericRepresentation);
            }
            else if (representation is EnumeratedRepresentation)
            {
                return _representationMapper.Map(representation as EnumeratedRepresentation);
            }
            // Null input fails both is checks and also ends here.
            return null;
        }
    }
}
