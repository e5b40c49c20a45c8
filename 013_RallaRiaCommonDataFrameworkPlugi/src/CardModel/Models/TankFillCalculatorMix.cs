/*
 * Stores the planning inputs for one ProductMix: a planned area, a target rate and a tank size,
 * each as a VariableNumberRepresentation.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class TankFillCalculatorMix : UniqueEntity
    {
        public ProductMix ProductMix { get; set; }

        public VariableNumberRepresentation PlannedArea { get; set; }

        public VariableNumberRepresentation PlannedTargetRate { get; set; }

        public VariableNumberRepresentation PlannedTankSize { get; set; }

    }
}
