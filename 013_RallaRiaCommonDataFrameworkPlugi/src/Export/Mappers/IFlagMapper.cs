using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    ///Maps a CDF Flag to a Card Flag 
    /// </summary>
    public interface IFlagMapper
    {
        /// <summary>
        /// maps the specified flags.
        /// </summary>
        /// <param name="flags">The flags.</param>
        /// <returns>the card model of the entity</returns>
        List<Flag> Map(List<ObjectModel.Setup.Flag> flags);
    }
}
