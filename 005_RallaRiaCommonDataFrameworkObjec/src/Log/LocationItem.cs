/*
 * One logged GPS fix. The constructor stamps the time since the session started, and the position
 * and measures are set afterwards. There is no parameterless constructor, so every item is created
 * with its elapsed time.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The position of a GPS receiver at one moment.
    /// </summary>
    public class LocationItem
    {
        public LocationItem(int sessionElapsedTime)
        {
            SessionElapsedTime = sessionElapsedTime;
        }

        /// <summary>
        /// An int here, while RankItem keeps the same kind of value as a long.
        /// </summary>
        public int SessionElapsedTime { get; set; }

        public SpatialLocation Location { get; set; }

        public VariableNumber Accuracy { get; set; }

        public VariableNumber Distance { get; set; }

        public VariableNumber Speed { get; set; }

        public DifferentialType DifferentialType { get; set; }

        public bool InReverse { get; set; }
    }
}
