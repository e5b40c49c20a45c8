using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Same shape as IAbCurveMapper: a list of setup ABLine in, card-model ABLine out.
    /// </summary>
    public interface IAbLineMapper
    {
        /// <summary>
        /// Maps the specified ablines.
        /// </summary>
        /// <param name="ablines">The ablines.</param>
        /// <returns></returns>
        List<ABLine> Map(List<ObjectModel.Setup.ABLine> ablines);
    }
}
