/*
 * A span of non-logged time: its start and end, node and session ids, a record type and a value.
 */
using System;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// Time spent on a job outside logging.
    /// </summary>
    public class NonLogTime : UniqueEntity
    {
        /// <summary>
        /// Nothing here checks that the end comes after the start.
        /// </summary>
        public DateTime EndDate { get; set; }

        public string NodeId { get; set; }

        public string SessionId { get; set; }

        public DateTime StartDate { get; set; }

        public TimeRecordType TimeRecordType { get; set; }

        public VariableNumber Value { get; set; }
    }
}
