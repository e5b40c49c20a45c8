/*
 * Pairs a Point with three VariableNumber readings for one logged position; all four are plain
 * settable references with no checks, so any of them may be null.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// A position with its elevation and heading.
    /// </summary>
    public class SpatialLocation
    {
        public Point Point { get; set; }

        public VariableNumber Elevation { get; set; }

        public VariableNumber Heading { get; set; }

        public VariableNumber VerticalAccuracy { get; set; }
    }
}
