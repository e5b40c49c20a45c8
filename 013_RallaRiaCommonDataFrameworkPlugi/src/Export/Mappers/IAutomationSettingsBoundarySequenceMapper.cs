using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF AutomationSettingsBoundarySequence to a Card AutomationSettingsBoundarySequence
    /// </summary>
    public interface IAutomationSettingsBoundarySequenceMapper
    {
        /// <summary>
        /// Maps the specified automation settings boundary sequence.
        /// </summary>
        /// <param name="automationSettingsBoundarySequence">The automation settings boundary sequence.</param>
        /// <returns></returns>
        AutomationSettingsBoundarySequence Map(ObjectModel.Setup.AutomationSettingsBoundarySequence automationSettingsBoundarySequence);
    }
}
