using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    ///Maps a CDF boundary to a Card boundary. 
    /// </summary>
    public interface IBoundaryMapper
    {
        /// <summary>
        /// Maps the specified boundaries.
        /// </summary>
        /// <param name="boundaries">The boundaries.</param>
        /// <returns></returns>
        List<Boundary> Map(List<ObjectModel.Setup.Boundary> boundaries);
    }
}
