using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF MachineDefinition to a Card MachineDefinition.
    /// </summary>
    public interface IMachineDefinitionMapper
    {
        /// <summary>
        /// Maps the specified machineDefinition.
        /// </summary>
        /// <param name="machineDefinition">The machineDefinition.</param>
        /// <returns></returns>
        MachineDefinition Map(ObjectModel.Setup.MachineDefinition machineDefinition);
    }
}
