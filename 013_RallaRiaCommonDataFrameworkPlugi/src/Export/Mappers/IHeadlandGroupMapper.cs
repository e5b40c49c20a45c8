using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF HeadlandGroup to a Card HeadlandGroup.
    /// </summary>
    public interface IHeadlandGroupMapper
    {
        /// <summary>
        /// Maps the specified automation settings headland groups.
        /// </summary>
        /// <param name="headlandGroups">The headlandGroups.</param>
        /// <returns></returns>
        List<HeadlandGroup> Map(List<ObjectModel.Setup.HeadlandGroup> headlandGroups);
    }
}
