using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF ImplementSettings to a Card ImplementSettings.
    /// </summary>
    public interface IImplementSettingsMapper
    {
        /// <summary>
        /// Maps the specified implement settings.
        /// </summary>
        /// <param name="implementSettings">The implement settings.</param>
        /// <returns></returns>
        ImplementSettings Map(ObjectModel.Setup.ImplementSettings implementSettings);
    }
}
