using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF CropVariety to a CropVariety card.
    /// </summary>
    public interface ICropVarietyMapper
    {
        /// <summary>
        /// Maps the specified crop variety.
        /// </summary>
        /// <param name="cropVariety">The crop variety.</param>
        /// <returns></returns>
        CropVariety Map(ObjectModel.Setup.CropVariety cropVariety);

        /// <summary>
        /// Maps the specified crop varieties.
        /// </summary>
        /// <param name="cropVarieties">The crop varieties.</param>
        /// <returns></returns>
        List<CropVariety> Map(List<ObjectModel.Setup.CropVariety> cropVarieties);
    }
}
