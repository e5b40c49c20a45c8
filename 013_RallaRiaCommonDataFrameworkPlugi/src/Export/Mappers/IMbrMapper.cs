using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// IMbrMapper
    /// </summary>
    public interface IMbrMapper
    {
        /// <summary>
        /// Maps the specified mbr.
        /// </summary>
        /// <param name="mbr">The mbr.</param>
        MBR Map(ObjectModel.Setup.MBR mbr);
    }
}
