using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Named in the singular, but maps one setup MachineSettings to the card MachineSettings.
    /// </summary>
    public interface IMachineSettingMapper
    {
        /// <summary>
        /// Maps the specified machine settings.
        /// </summary>
        /// <param name="machineSettings">The machine settings.</param>
        /// <returns></returns>
        /// <date>1/2/2015 8:12:20 PM</date>
        MachineSettings Map(ObjectModel.Setup.MachineSettings machineSettings);
    }
}
