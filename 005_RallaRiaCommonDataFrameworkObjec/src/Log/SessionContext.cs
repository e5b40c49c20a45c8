/*
 * Holds one logged session's identity, timing, place, equipment and data source as plain settable
 * properties with no logic, so each may be null or default until something assigns it.
 */
using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// One logged session: where, when and with what it was recorded.
    /// </summary>
    public class SessionContext
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public Client Client { get; set; }

        public Farm Farm { get; set; }

        public Field Field { get; set; }

        public long CropYear { get; set; }

        public DateTime StartTime { get; set; }

        public long EndTimeDelta { get; set; }

        public DateTime LastModified { get; set; }

        public EquipmentModel EquipmentModel { get; set; }

        public Operator EquipmentOperator { get; set; }

        /// <summary>
        /// Typed only as IEnumerable, so it cannot be indexed, and a lazy sequence assigned here
        /// would run again on each enumeration.
        /// </summary>
        public IEnumerable<Implement> Implements { get; set; }

        public Job Job { get; set; }

        public Machine Machine { get; set; }

        public OperationsContext OperationsContext { get; set; }

        public string SourceSerialNumber { get; set; }

        public SourceType SourceType { get; set; }

        public uint Version { get; set; }
    }
}
