using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A crop with its standard moisture and weight.
    /// </summary>
    public class Crop : DefinedEntity
    {
        public int LegacyId { get; set; }

        public VariableNumber StandardPayableMoisture { get; set; }

        public VariableNumber Weight { get; set; }
    }
}
