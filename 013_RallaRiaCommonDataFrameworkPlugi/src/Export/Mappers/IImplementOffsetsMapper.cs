using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// IImplementOffsetsMapper
    /// </summary>
    public interface IImplementOffsetsMapper
    {
        /// <summary>
        /// Exports the specified implement offsets.
        /// </summary>
        /// <param name="implementOffsets">The implement offsets.</param>
        ImplementOffsets Map(ObjectModel.Setup.ImplementOffsets implementOffsets);
    }
}
