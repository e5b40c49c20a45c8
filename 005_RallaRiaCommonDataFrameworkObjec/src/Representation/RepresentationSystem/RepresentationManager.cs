/*
 * Builds, once and eagerly with the class, a single table of every Representation held in a public
 * static field of RepresentationInstanceList, found by reflection and keyed both by domain id and
 * by domain tag. VariableNumber's lookup constructors read from it through Instance.
 */
using System.Linq;
using System.Reflection;

namespace RallaRia.Representation.RepresentationSystem
{
    /// <summary>
    /// Every representation of RepresentationInstanceList, looked up by domain id or by tag.
    /// </summary>
    public class RepresentationManager
    {
        private static readonly RepresentationManager RepresentationManagerInstance = new RepresentationManager();

        private RepresentationManager()
        {
            Representations = new KeyedList<Representation>(x => x.DomainId, x => x.DomainTag);
            // Only fields whose declared type is Representation or a subtype are taken. Their
            // values are read with a null target because the fields are static.
            var representations = typeof(RepresentationInstanceList)
                .GetFields(BindingFlags.Public | BindingFlags.Static)
                .Where(x => typeof(Representation).IsAssignableFrom(x.FieldType))
                .Select(x => (Representation)x.GetValue(null));
            foreach (var representation in representations)
            {
                Representations.Add(representation);
            }
        }

        public static RepresentationManager Instance
        {
            get { return RepresentationManagerInstance; }
        }

        public KeyedList<Representation> Representations { get; private set; }
    }
}
