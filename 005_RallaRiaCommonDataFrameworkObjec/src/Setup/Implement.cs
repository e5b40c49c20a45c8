/*
 * A fleet entity that carries its own settings and type next to its model, which holds the same
 * two members; nothing here keeps them in step.
 */
namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// An implement (tool) of the fleet.
    /// </summary>
    public class Implement : UniqueEntity
    {
        public ImplementDefinition ImplementDefinition { get; set; }

        public ImplementModel ImplementModel { get; set; }

        public ImplementType ImplementType { get; set; }

        public string SerialNumber { get; set; }

        public string ISOName { get; set; }

        public string StructureLabel { get; set; }
    }
}
