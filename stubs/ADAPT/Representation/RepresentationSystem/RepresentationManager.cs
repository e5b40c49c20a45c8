// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.Representation.RepresentationSystem
{
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Knows every representation of the representation system.
    /// </summary>
    public class RepresentationManager
    {
        private RepresentationManager()
        {
            Representations = new RepresentationCollection(typeof(RepresentationInstanceList)
                .GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(x => (Representation)x.GetValue(null)));
        }

        public static RepresentationManager Instance { get; } = new RepresentationManager();

        public RepresentationCollection Representations { get; private set; }
    }
}
