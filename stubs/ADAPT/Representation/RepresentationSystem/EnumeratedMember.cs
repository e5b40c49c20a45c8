// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.RepresentationSystem
{
    /// <summary>
    /// A member of an enumerated representation.
    /// </summary>
    public class EnumeratedMember
    {
        public EnumeratedMember(string domainId, int domainTag, string name)
        {
            DomainId = domainId;
            DomainTag = domainTag;
            Name = name;
        }

        public string DomainId { get; private set; }

        public int DomainTag { get; private set; }

        public string Name { get; private set; }
    }
}
