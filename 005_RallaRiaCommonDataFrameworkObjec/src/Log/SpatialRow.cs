using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// Everything logged at one moment: position, section and row states, and values.
    /// </summary>
    public class SpatialRow
    {
        public SpatialRow(long time)
        {
            Time = time;
        }

        public long Time { get; set; }

        /// <summary>
        /// The row's time in milliseconds from the start of its session (the same value as Time).
        /// </summary>
        public double CumulativeTime
        {
            get { return Time; }
        }

        public VariableNumber DistanceTraveled { get; set; }

        public SpatialLocation Location { get; set; }

        public List<WorkingElementItem> Rows { get; set; }

        public List<WorkingElementItem> Sections { get; set; }

        public List<ValueItem> ValueItems { get; set; }
    }
}
