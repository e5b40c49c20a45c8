/*
 * Compares geometries by flattening each into a list of doubles: the coordinates times one
 * million, plus a double.MaxValue marker after each ring, line and polygon. Two geometries match
 * when their lists have equal lengths and every pair of values differs by less than 0.5. The
 * overload is chosen at run time through dynamic, so the geometry's actual type decides how it is
 * flattened.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.Spatial
{
    /// <summary>
    /// Compares two spatial geometries for similarity.
    /// </summary>
    public class SimilarComparer : IEqualityComparer<IGeometry>
    {
        private static readonly SimilarComparer _default = new SimilarComparer();

        public static SimilarComparer Default
        {
            get { return _default; }
        }

        public bool Equals(IGeometry x, IGeometry y)
        {
            return Equals(x, y, GetSimilarValues);
        }

        public int GetHashCode(IGeometry obj)
        {
            var result = new List<double>();
            GetSimilarValues(obj, result);
            // Geometries that compare equal always have flattened lists of the same length, so the
            // count serves as a valid though coarse hash.
            return result.Count;
        }

        public static bool Equals<T>(T x, T y, Action<T, List<double>> getValues)
        {
            var xValues = new List<double>();
            getValues(x, xValues);

            var yValues = new List<double>();
            getValues(y, yValues);

            // Markers subtract to 0, so a marker only matches another marker. With the 0.5
            // tolerance, 10.5000004 and 10.5000000 degrees still match (10500000.4 against
            // 10500000).
            if (xValues.Count != yValues.Count)
            {
                return false;
            }

            // 1e-6 = 0.11 meters (4.33 inches)
            return xValues.Zip(yValues, (a, b) => Math.Abs(a - b)).All(diff => diff < .5);
        }

        void GetSimilarValues(IGeometry obj, List<double> result)
        {
            // A MultiPolygon binds to the IEnumerable<Polygon> overload and a Polygon to its own
            // overload. A MultiLine binds to IEnumerable<Line>, and a Line or MultiPoint binds to
            // IEnumerable<Point>.
            GetGeometryValues((dynamic)obj, result);
        }

        void GetGeometryValues(IEnumerable<Polygon> obj, List<double> result)
        {
            foreach (var item in obj)
            {
                GetGeometryValues(item, result);
                result.Add(double.MaxValue); // signals exit of a polygon
            }
        }

        void GetGeometryValues(Polygon obj, List<double> result)
        {
            foreach (var item in obj)
            {
                // Dropping the closing point makes a closed ring and the same ring left open
                // flatten alike.
                GetGeometryValues(Point.AsOpenRing(item), result);
                result.Add(double.MaxValue);
            }
        }

        void GetGeometryValues(IEnumerable<Line> obj, List<double> result)
        {
            foreach (var item in obj)
            {
                GetGeometryValues((IEnumerable<Point>)item, result);
                result.Add(double.MaxValue);
            }
        }

        void GetGeometryValues(IEnumerable<Point> obj, List<double> result)
        {
            foreach (var item in obj)
            {
                GetGeometryValues(item, result);
            }
        }

        void GetGeometryValues(Point obj, List<double> result)
        {
            result.Add(1000000 * obj.Longitude);
            result.Add(1000000 * obj.Latitude);
        }
    }
}
