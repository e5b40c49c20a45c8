/*
 * An implement model: its type, its settings and an integer model id, all plain settable
 * properties.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A model of implement.
    /// </summary>
    public class ImplementModel : UniqueEntity
    {
        public ImplementType ImplementType { get; set; }

        public ImplementDefinition ImplementDefinition { get; set; }

        public int ModelId { get; set; }
    }
}
