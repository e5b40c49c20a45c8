using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Implement to a Card Implement
    /// </summary>
    public interface IImplementMapper
    {
        /// <summary>
        /// Maps an CDF Implement to a Card Implement.
        /// </summary>
        /// <param name="implements">The implements.</param>
        /// <returns></returns>
        List<Implement> Map(List<ObjectModel.Setup.Implement> implements);
    }
}
