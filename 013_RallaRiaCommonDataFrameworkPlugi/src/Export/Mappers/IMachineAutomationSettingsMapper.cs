using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF MachineAutomationSettings to a Card MachineAutomationSettings.
    /// </summary>
    public interface IMachineAutomationSettingsMapper
    {
        /// <summary>
        /// Maps the specified machine automation settings.
        /// </summary>
        /// <param name="machineAutomationSettings">The machine automation settings.</param>
        /// <returns></returns>
        MachineAutomationSettings Map(ObjectModel.Setup.MachineAutomationSettings machineAutomationSettings);
    }
}
