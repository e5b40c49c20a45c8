/*
 * A planned job: its fields, notes, status, task, optional planned date, sequence and non-log
 * times.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A planned piece of work on one or more fields.
    /// </summary>
    public class Job : UniqueEntity
    {
        public List<FieldDefinition> FieldDefinitions { get; set; }

        public List<JobNote> JobNotes { get; set; }

        public JobStatus JobStatus { get; set; }

        public JobTask JobTask { get; set; }

        public DateTime? PlannedDate { get; set; }

        /// <summary>
        /// Pairs with the nullable planned date; nothing here ties this flag to whether the date
        /// has a value.
        /// </summary>
        public bool PlannedDateSpecified { get; set; }

        public int Sequence { get; set; }

        public List<NonLogTime> NonLogTimes { get; set; }
    }
}
