namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The settings of a machine.
    /// </summary>
    public class MachineDefinition
    {
        public MachineAutomationSettings MachineAutomationSettings { get; set; }

        public MachineSettings MachineSettings { get; set; }
    }
}
