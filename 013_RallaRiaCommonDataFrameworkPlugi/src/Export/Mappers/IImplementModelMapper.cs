using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF ImplementModel to a Card ImplementModel.
    /// </summary>
    public interface IImplementModelMapper
    {
        /// <summary>
        /// Maps the specified implement models.
        /// </summary>
        /// <param name="implementModels">The implement models.</param>
        /// <returns></returns>
        List<ImplementModel> Map(List<ObjectModel.Setup.ImplementModel> implementModels);

        /// <summary>
        /// Maps the specified implement model.
        /// </summary>
        /// <param name="implementModels">The Ex. Impl Model.</param>
        /// <returns></returns>
        ImplementModel Map(ObjectModel.Setup.ImplementModel implementModels);


    }
}
