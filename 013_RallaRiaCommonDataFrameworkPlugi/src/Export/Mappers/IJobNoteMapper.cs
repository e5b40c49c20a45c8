using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CdfModels = RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    /// <summary>
    /// CdfModels aliases ObjectModel.Setup so the source JobNote is told apart from the card
    /// JobNote. There are list and single-note overloads.
    /// </summary>
    public interface IJobNoteMapper
    {
        /// <summary>
        /// Maps the specified job note list.
        /// </summary>
        /// <param name="jobNotes">The job notes.</param>
        /// <returns></returns>
        List<JobNote> Map(List<CdfModels.JobNote> jobNotes);

        /// <summary>
        /// Maps the given CDF jobnote and returns a card jobnote.
        /// </summary>
        /// <param name="jobNote">The job note.</param>
        /// <returns></returns>
        JobNote Map(CdfModels.JobNote jobNote);
    }
}
