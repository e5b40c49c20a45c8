// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.RepresentationSystem
{
    /// <summary>
    /// An enumerated representation with its members.
    /// </summary>
    public class EnumeratedRepresentation : Representation
    {
        public EnumeratedRepresentation(string domainId, string description)
            : base(domainId, description)
        {
        }
    }
}
