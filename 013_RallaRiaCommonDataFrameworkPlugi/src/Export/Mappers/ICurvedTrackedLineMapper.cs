using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF CurvedTrackedLine to a Card CurvedTrackedLine
    /// </summary>
    public interface ICurvedTrackedLineMapper
    {
        /// <summary>
        /// Maps the specified cardcurved tracked lines.
        /// </summary>
        /// <param name="curvedTrackedLines">The Card curved tracked lines.</param>
        /// <returns></returns>
        List<CurvedTrackedLine> Map(List<ObjectModel.Setup.CurvedTrackedLine> curvedTrackedLines);
    }
}
