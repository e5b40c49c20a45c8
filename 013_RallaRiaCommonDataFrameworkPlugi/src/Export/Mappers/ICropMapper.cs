using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// maps a CDF Crop to a Card Crop
    /// </summary>
    public interface ICropMapper
    {
        /// <summary>
        /// Maps the specified crop.
        /// </summary>
        /// <param name="crop">The crop.</param>
        /// <returns>A Crop</returns>
        Crop Map(ObjectModel.Setup.Crop crop);

        /// <summary>
        /// Maps a list of CDF Crops to a list of card crops
        /// </summary>
        /// <param name="crops">The crops.</param>
        /// <returns>A list of Crop</returns>
        List<Crop> Map(List<ObjectModel.Setup.Crop> crops);
    }
}
