/*
 * Converts object-model job notes into CardModel job notes. The injected IUniqueEntityMapper
 * creates each target with its identity fields, IOperatorMapper converts the note's operator, and
 * the time stamp and content are copied directly.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class JobNoteMapper : IJobNoteMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IOperatorMapper _operatorMapper;

        public JobNoteMapper()
            : this(new UniqueEntityMapper(), new OperatorMapper())
        {
        }

        public JobNoteMapper(IUniqueEntityMapper uniqueEntityMapper, IOperatorMapper operatorMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _operatorMapper = operatorMapper;
        }

        /// <summary>
        /// A null list becomes an empty list. A null element inside the list becomes a null entry,
        /// because the single-note overload returns null for it.
        /// </summary>
        public List<JobNote> Map(List<global::RallaRia.CommonDataFramework.ObjectModel.Setup.JobNote> jobNotes)
        {
            if (jobNotes == null)
            {
                return new List<JobNote>();
            }

            return jobNotes.Select(Map).ToList();
        }

        public JobNote Map(global::RallaRia.CommonDataFramework.ObjectModel.Setup.JobNote jobNote)
        {
            if (jobNote == null)
            {
                return null;
            }

            // The target object comes from the unique-entity mapper, and the assignments below add
            // the note-specific fields to that same returned object.
            var mappedUniqueEntity =
                _uniqueEntityMapper.Map<global::RallaRia.CommonDataFramework.ObjectModel.Setup.JobNote, JobNote>(
                    jobNote);
            mappedUniqueEntity.Operator = _operatorMapper.Map(jobNote.Operator);
            mappedUniqueEntity.TimeStamp = jobNote.TimeStamp;
            mappedUniqueEntity.Content = jobNote.Content;

            return mappedUniqueEntity;
        }
    }
}
