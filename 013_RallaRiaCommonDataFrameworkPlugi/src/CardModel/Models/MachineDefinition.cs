/*
 * Pairs a machine's settings with its automation settings; both Machine and MachineModel refer to
 * it.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class MachineDefinition
    {
        public MachineSettings MachineSettings { get; set; }

        public MachineAutomationSettings MachineAutomationSettings { get; set; }
    }
}
