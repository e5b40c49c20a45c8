using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Fertilizer to a Fertilizer card.
    /// </summary>
    public interface IFertilizerMapper
    {
        /// <summary>
        /// Maps the specified fertilizers.
        /// </summary>
        /// <param name="fertilizers">The fertilizers.</param>
        /// <returns></returns>
        List<Fertilizer> Map(List<ObjectModel.Setup.Fertilizer> fertilizers);

        /// <summary>
        /// Maps the specified fertilizer.
        /// </summary>
        /// <param name="fertilizer">The fertilizer.</param>
        /// <returns></returns>
        Fertilizer Map(ObjectModel.Setup.Fertilizer fertilizer);
    }
}
