using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// IMachineOffsetsMapper
    /// </summary>
    public interface IMachineOffsetMapper
    {
        /// <summary>
        /// Maps the specified offsets.
        /// </summary>
        /// <param name="offsets">The offsets.</param>
        MachineOffsets Map(ObjectModel.Setup.MachineOffsets offsets);
    }
}
