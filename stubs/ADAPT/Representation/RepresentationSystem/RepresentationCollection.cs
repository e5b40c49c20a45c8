// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.RepresentationSystem
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The representations by domain id.
    /// </summary>
    public class RepresentationCollection : IEnumerable<Representation>
    {
        private readonly Dictionary<string, Representation> _representations;

        public RepresentationCollection(IEnumerable<Representation> representations)
        {
            _representations = representations.ToDictionary(x => x.DomainId);
        }

        /// <summary>
        /// The representation with the domain id, or null when there is none.
        /// </summary>
        public Representation this[string domainId]
        {
            get
            {
                Representation representation;
                return domainId != null && _representations.TryGetValue(domainId, out representation) ? representation : null;
            }
        }

        public IEnumerator<Representation> GetEnumerator()
        {
            return _representations.Values.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
