using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// How automation turns a machine.
    /// </summary>
    public class MachineAutomationSettings
    {
        public VariableNumber TurnRadius { get; set; }

        public byte TurnSensitivity { get; set; }
    }
}
