// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.RepresentationSystem
{
    /// <summary>
    /// A representation of the representation system: what a logged or set value stands for.
    /// </summary>
    public abstract class Representation
    {
        protected Representation(string domainId, string description)
        {
            DomainId = domainId;
            Description = description;
        }

        public string DomainId { get; private set; }

        public string Description { get; private set; }
    }
}
