using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF brand to a Card brand.
    /// </summary>
    public interface IBrandMapper
    {
        /// <summary>
        /// Maps the specified brand.
        /// </summary>
        /// <param name="brand">The brand.</param>
        /// <returns></returns>
        CardModel.Models.Brand Map(Brand brand);

        /// <summary>
        /// Maps the specified brands.
        /// </summary>
        /// <param name="brands">The brands.</param>
        /// <returns></returns>
        List<CardModel.Models.Brand> Map(List<Brand> brands);
    }
}
