using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// Maps a CDF Job and List of Jobs to a card Job
    /// </summary>
    public interface IJobMapper
    {
        /// <summary>
        /// Maps the specified jobs.
        /// </summary>
        /// <param name="jobs">The jobs.</param>
        /// <returns></returns>
        List<Job> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.Job> jobs);
    }
}
