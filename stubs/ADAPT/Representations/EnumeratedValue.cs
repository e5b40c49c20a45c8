// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Representations
{
    /// <summary>
    /// An enumeration member with its representation.
    /// </summary>
    public class EnumeratedValue : RepresentationValue
    {
        public EnumeratedRepresentation Representation { get; set; }

        public EnumerationMember Value { get; set; }
    }
}
