// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods
{
    using ModelRepresentations = AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// Turns representations of the representation system into data-model representations and back.
    /// </summary>
    public static class RepresentationExtensions
    {
        public static ModelRepresentations.NumericRepresentation ToModelRepresentation(this NumericRepresentation representation)
        {
            return new ModelRepresentations.NumericRepresentation
            {
                Code = representation.DomainId,
                CodeSource = ModelRepresentations.RepresentationCodeSourceEnum.ADAPT,
                Description = representation.Description,
                Dimension = representation.GetDefaultUnitOfMeasure(null).Dimension
            };
        }

        public static ModelRepresentations.EnumeratedRepresentation ToModelRepresentation(this EnumeratedRepresentation representation)
        {
            return new ModelRepresentations.EnumeratedRepresentation
            {
                Code = representation.DomainId,
                CodeSource = ModelRepresentations.RepresentationCodeSourceEnum.ADAPT,
                Description = representation.Description
            };
        }

        public static ModelRepresentations.EnumerationMember ToModelEnumMember(this EnumeratedMember member)
        {
            return new ModelRepresentations.EnumerationMember
            {
                Code = member.DomainTag,
                Value = member.DomainId
            };
        }

        /// <summary>
        /// The representation system's numeric representation with the code, or null when there is none.
        /// </summary>
        public static NumericRepresentation ToInternalRepresentation(this ModelRepresentations.NumericRepresentation representation)
        {
            return RepresentationManager.Instance.Representations[representation.Code] as NumericRepresentation;
        }
    }
}
