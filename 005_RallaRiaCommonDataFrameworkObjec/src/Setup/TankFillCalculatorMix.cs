using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A planned tank fill of a mix.
    /// </summary>
    public class TankFillCalculatorMix : UniqueEntity
    {
        public VariableNumber PlannedArea { get; set; }

        public VariableNumber PlannedTankSize { get; set; }

        public VariableNumber PlannedTargetRate { get; set; }

        public ProductMix ProductMix { get; set; }
    }
}
