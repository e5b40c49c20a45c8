using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Farm to a Card Farm
    /// </summary>
    public interface IFarmMapper
    {
        /// <summary>
        /// Maps the specified farm.
        /// </summary>
        /// <param name="farm">The farm.</param>
        /// <returns></returns>
        Farm Map(ObjectModel.Setup.Farm farm);

        /// <summary>
        /// Maps the specified farms.
        /// </summary>
        /// <param name="farms">The farms.</param>
        /// <returns></returns>
        List<Farm> Map(List<ObjectModel.Setup.Farm> farms);
    }
}
