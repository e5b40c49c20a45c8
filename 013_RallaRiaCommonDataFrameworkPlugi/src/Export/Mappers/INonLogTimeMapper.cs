using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// MapS a CDF NonLogTime to a Card NonLogTime
    /// </summary>
    public interface INonLogTimeMapper
    {
        /// <summary>
        /// Maps the specified non log times.
        /// </summary>
        /// <param name="nonLogTimes">The non log times.</param>
        /// <returns></returns>
        List<NonLogTime> Map(List<ObjectModel.Setup.NonLogTime> nonLogTimes);

        /// <summary>
        /// Maps a CDF NonLogTime to a Card NonLogTime.
        /// </summary>
        /// <param name="nonLogTime">The non log time.</param>
        /// <returns></returns>
        NonLogTime Map(ObjectModel.Setup.NonLogTime nonLogTime);
    }
}
