using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Takes and returns List, unlike the machine mappers that use IEnumerable. Setup
    /// LookAheadTimes in, card LookAheadTimes out.
    /// </summary>
    public interface ILookAheadTimesMapper
    {
        /// <summary>
        /// Maps the specified look ahead times.
        /// </summary>
        /// <param name="lookAheadTimes">The look ahead times.</param>
        /// <returns></returns>
        /// <date>1/2/2015 8:16:47 PM</date>
        List<LookAheadTimes> Map(List<ObjectModel.Setup.LookAheadTimes> lookAheadTimes);
    }
}
