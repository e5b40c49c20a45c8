// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a point of a ring.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.EIC.SpatialTools
{
    public class DefPoint
    {
        public double XValue { get; set; }

        public double YValue { get; set; }

        /// <summary>X (longitude) in degrees.</summary>
        [JsonIgnore]
        public SpatialNumber X
        {
            get { return new SpatialNumber(XValue, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"]); }
        }

        /// <summary>Y (latitude) in degrees.</summary>
        [JsonIgnore]
        public SpatialNumber Y
        {
            get { return new SpatialNumber(YValue, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"]); }
        }

        public void SetXY(double x, double y)
        {
            XValue = x;
            YValue = y;
        }
    }
}
