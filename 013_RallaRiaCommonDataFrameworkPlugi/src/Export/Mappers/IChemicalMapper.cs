using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    ///Maps a list of ObjectModel.Setup.Chemical to a list of CardModel.Models.Chemical.
    /// </summary>
    public interface IChemicalMapper
    {
        /// <summary>
        /// Maps the specified chemicals.
        /// </summary>
        /// <param name="chemicals">The chemicals.</param>
        /// <returns></returns>
        List<Chemical> Map(List<ObjectModel.Setup.Chemical> chemicals);


        /// <summary>
        /// Maps ObjectModel Chemical into a Card Model Chemical.
        /// </summary>
        /// <param name="chemical"></param>
        /// <returns></returns>
        Chemical Map(ObjectModel.Setup.Chemical chemical);
    }
}
