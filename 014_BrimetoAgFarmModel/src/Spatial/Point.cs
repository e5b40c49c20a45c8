using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.Spatial
{
    /// <summary>
    /// A longitude/latitude position in degrees; a null altitude means unknown and is treated as
    /// zero by the tangent plane.
    /// </summary>
    public class Point : IGeometry
    {
        public Point()
        {
        }

        public Point(double longitude, double latitude, double? altitude = null)
        {
            Longitude = longitude;
            Latitude = latitude;
            Altitude = altitude;
        }

        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public double? Altitude { get; set; }

        public void SendTo(IPipeline pipeline)
        {
            pipeline.BeginGeometry(SpatialType.Point);
            // A point is a single-vertex figure with no LineTo calls.
            pipeline.BeginFigure(this);
            pipeline.EndFigure();
            pipeline.EndGeometry();
        }

        /// <summary>
        /// Determines if the sequence is a closed ring.
        /// Returns false iff the count less than 2 or the first and last
        /// points are not equal.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static bool IsClosedRing(IList<Point> obj)
        {
            // Uses exact double equality, so a ring closed only within rounding counts as open.
            return obj.Count >= 2 && IsEquivalent(obj[0], obj[obj.Count - 1]);
        }

        /// <summary>
        /// Determines if the 2 points are equivalent.
        /// The Longitude and Latitude values must be equal.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <returns></returns>
        public static bool IsEquivalent(Point a, Point b)
        {
            // Altitude is ignored and null arguments throw.
            return a.Longitude == b.Longitude &&
                a.Latitude == b.Latitude;
        }

        /// <summary>
        /// Returns the "open" variation of the point collection without 
        /// "closing" the ring.
        /// </summary>
        /// <param name="obj"></param>
        public static IEnumerable<Point> AsOpenRing(IList<Point> obj)
        {
            if (!IsClosedRing(obj))
            {
                return obj;
            }

            // Drops only the repeated closing point; an open sequence comes back as the same
            // instance.
            return obj.Take(obj.Count - 1);
        }
    }
}
