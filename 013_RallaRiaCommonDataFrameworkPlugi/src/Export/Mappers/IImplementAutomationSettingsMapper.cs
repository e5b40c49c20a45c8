using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF ImplementAutomationSettings to a Card ImplementAutomationSettings
    /// </summary>
    public interface IImplementAutomationSettingsMapper
    {
        /// <summary>
        /// Maps the specified implement automation settings.
        /// </summary>
        /// <param name="implementAutomationSettings">The implement automation settings.</param>
        /// <returns></returns>
        ImplementAutomationSettings Map(ObjectModel.Setup.ImplementAutomationSettings implementAutomationSettings);
    }
}
