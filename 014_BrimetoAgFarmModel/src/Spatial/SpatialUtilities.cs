using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.Spatial
{
    /// <summary>
    /// Spherical formulas using a single mean earth radius; results differ slightly from
    /// ellipsoidal ones.
    /// </summary>
    public static class SpatialUtilities
    {
        /// <summary>
        /// Represents the Earth radius in spherical meters given in Meters.
        /// This value comes from the value WGS 84.
        /// http://en.wikipedia.org/wiki/World_Geodetic_System
        /// </summary>
        public const double EarthRadiusInMeters = 6371000;

        /// <summary>
        /// Represents the Earth radius in sperical meters given in squared Meters.
        /// </summary>
        public const double EarthRadiusInSqMeters = EarthRadiusInMeters * EarthRadiusInMeters;

        /// <summary>
        /// Converts decimal degrees to radians.
        /// </summary>
        /// <param name="value">The value in degrees that need to be converted.</param>
        /// <returns>The radians caculated from the value.</returns>
        public static double DegreesToRadians(double value)
        {
            return Math.PI / 180.0 * value;
        }

        /// <summary>
        /// Converts radians to decimal degrees
        /// </summary>
        /// <param name="value">The value in radians that need to be converted.</param>
        /// <returns>The decimal degrees calculated from the value.</returns>
        public static double RadiansToDegrees(double value)
        {
            return 180.0 / Math.PI * value;
        }

        /// <summary>
        /// Gets the distance in meters between the 2 points.
        /// </summary>
        /// <param name="pt1">The coordinates of the first point.</param>
        /// <param name="pt2">The coordinates of the second point.</param>
        /// <returns>The distance in meters.</returns>
        public static double GetDistance(this Point pt1, Point pt2)
        {
            return GetDistanceInRadians(pt1.Longitude, pt1.Latitude, pt2.Longitude, pt2.Latitude) * EarthRadiusInMeters;
        }

        /// <summary>
        /// Gets the distance in meters between the 2 points.
        /// </summary>
        /// <param name="lon1">The longitude of the first point.</param>
        /// <param name="lat1">The latitude of the first point.</param>
        /// <param name="lon2">The longitude of the second point.</param>
        /// <param name="lat2">The latitude of the second point.</param>
        /// <returns>The distance in meters.</returns>
        public static double GetDistance(double lon1, double lat1, double lon2, double lat2)
        {
            return GetDistanceInRadians(lon1, lat1, lon2, lat2) * EarthRadiusInMeters;
        }

        /// <summary>
        /// Gets the distance in radians between the 2 points.
        /// </summary>
        /// <param name="pt1">The coordinates of the first point.</param>
        /// <param name="pt2">The coordinates of the second point.</param>
        /// <returns>The distance in radians.</returns>
        public static double GetDistanceInRadians(Point pt1, Point pt2)
        {
            return GetDistanceInRadians(pt1.Longitude, pt1.Latitude, pt2.Longitude, pt2.Latitude);
        }

        /// <summary>
        /// Gets the distance in radians between 2 points using the Haversine Formula.
        /// </summary>
        /// <param name="lon1">The longitude of the first point.</param>
        /// <param name="lat1">The latitude of the first point.</param>
        /// <param name="lon2">The longitude of the second point.</param>
        /// <param name="lat2">The latitude of the second point.</param>
        /// <returns>The distance in radians.</returns>
        public static double GetDistanceInRadians(double lon1, double lat1, double lon2, double lat2)
        {
            //y1, x1, y2, x2
            var actualLat1 = SpatialUtilities.DegreesToRadians(lat1);
            var actualLon1 = SpatialUtilities.DegreesToRadians(lon1);
            var actualLat2 = SpatialUtilities.DegreesToRadians(lat2);
            var actualLon2 = SpatialUtilities.DegreesToRadians(lon2) - actualLon1;

            var pow1 = Math.Pow(Math.Sin((actualLat2 - actualLat1) / 2), 2);
            var pow2 = Math.Cos(actualLat1) * Math.Cos(actualLat2) * Math.Pow(Math.Sin(actualLon2 / 2), 2);
            var aParam = pow1 + pow2;
            // Haversine. If rounding pushes aParam slightly above 1, Asin returns NaN.
            return 2 * Math.Asin(Math.Sqrt(aParam));
        }

        /// <summary>
        /// Gets the length between the supplied points.
        /// </summary>
        /// <param name="line">The coordinates of the line.</param>
        /// <returns>The length.</returns>
        public static double GetLength(this Line line)
        {
            double sum = 0;

            // Adds the segment lengths; a line with fewer than two points gives 0.
            for (int i = 0; i < line.Count - 1; i++)
            {
                sum += GetDistance(line[i], line[i + 1]);
            }

            return sum;
        }

        /// <summary>
        /// Gets the area of this geometry
        /// Takes into accont multiple individual polygons 
        /// </summary>
        /// <param name="multiPolygon">a multi polygon</param>
        /// <returns>area in square meters</returns>
        public static double GetArea(this MultiPolygon multiPolygon)
        {
            double total = 0;
            foreach (var polygon in multiPolygon)
            {
                total += GetArea(polygon);
            }
            return total;
        }

        /// <summary>
        /// Gets the area of this geometry
        /// Subtracts the area of the inner rings from the outer ring
        /// </summary>
        /// <param name="polygon">a polygon</param>
        /// <returns>area in square meters</returns>
        public static double GetArea(this Polygon polygon)
        {
            double area = 0;
            // The first ring adds its area and every later ring subtracts, so holes are assumed to
            // lie inside the outer ring.
            double polygonSign = 1; //signed value

            foreach (var line in polygon)
            {
                //we are going to loop through each list of coordinates
                area += GetArea(line) * polygonSign;
                polygonSign = -1;
            }

            return area;
        }

        /// <summary>
        /// Gets the area of the supplied points.
        /// </summary>
        /// <param name="points">The coordinates of the points.</param>
        /// <returns>The area.</returns>
        public static double GetArea(List<Point> points)
        {
            // if point sequence is invalid, return 0
            double area = 0;
            // Fans triangles from the first point; fewer than three points gives 0. The signed
            // excesses cancel across concave parts, and Abs makes the ring direction irrelevant.
            if (points.Count > 2)
            {
                double sum = 0;
                for (int i = 1; i < points.Count - 1; i++)
                {
                    sum += SphericalExcess(points[0], points[i], points[i + 1]);
                }
                area = Math.Abs(sum * SpatialUtilities.EarthRadiusInSqMeters);
            }

            return area;
        }

        /// <summary>
        /// Spherical excess of a triangle in steradians using L'Huilier's theorem. The sign comes
        /// from the determinant of the three unit vectors, giving the turn direction.
        /// </summary>
        public static double SphericalExcess(Point c1, Point c2, Point c3, bool signed = true)
        {
            var p = new[] { c1, c2, c3, c1 };
            var a = new double[3];
            double E = 0;
            for (var i = 0; i < 3; i++)
            {
                a[i] = GetDistanceInRadians(p[i], p[i + 1]);
                E += a[i];
            }

            var s = E / 2;
            var t = Math.Tan(s / 2);
            for (var i = 0; i < 3; i++)
            {
                t *= Math.Tan((s - a[i]) / 2);
            }

            // Abs protects Sqrt from slightly negative values caused by rounding on degenerate
            // triangles.
            var l4e = 4 * Math.Atan(Math.Sqrt(Math.Abs(t)));

            if (!signed)
            {
                return l4e;
            }

            var Ati = new double[3][];

            for (int i = 0; i < 3; i++)
            {
                Ati[i] = new double[3];
                double lat = SpatialUtilities.DegreesToRadians(p[i].Latitude);
                double lon = SpatialUtilities.DegreesToRadians(p[i].Longitude);
                Ati[i][0] = Math.Cos(lat) * Math.Cos(lon);
                Ati[i][1] = Math.Cos(lat) * Math.Sin(lon);
                Ati[i][2] = Math.Sin(lat);
            }

            int sign = ((Ati[0][0] * Ati[1][1] * Ati[2][2] + Ati[1][0] * Ati[2][1] * Ati[0][2] + Ati[2][0] * Ati[0][1] * Ati[1][2]) - (Ati[0][0] * Ati[2][1] * Ati[1][2] + Ati[1][0] * Ati[0][1] * Ati[2][2] + Ati[2][0] * Ati[1][1] * Ati[0][2])) > 0 ? 1 : -1;

            return l4e * sign;
        }

        /// <summary>
        /// Gets the heading from the first to the second point in degrees.
        /// </summary>
        /// <param name="pt1">The coordinates of the first point.</param>
        /// <param name="pt2">The coordinates of the second point.</param>
        /// <returns>The heading in degrees.</returns>
        public static double GetHeading(Point pt1, Point pt2)
        {
            return GetHeading(pt1.Latitude, pt1.Longitude, pt2.Latitude, pt2.Longitude);
        }

        /// <summary>
        /// Gets the heading from the first to the second point in degrees.
        /// </summary>
        /// <param name="lat1">The latitude in degree of the first pont.</param>
        /// <param name="lon1">The longitude in degree of the first point.</param>
        /// <param name="lat2">The latitude in degree of the second point.</param>
        /// <param name="lon2">The longitude in degree of the second point.</param>
        /// <returns>The heading in degrees.</returns>
        public static double GetHeading(double lat1, double lon1, double lat2, double lon2)
        {
            var actualLat1 = DegreesToRadians(lat1);
            var actualLon1 = DegreesToRadians(lon1);
            var actualLat2 = DegreesToRadians(lat2);
            var actualLon2 = DegreesToRadians(lon2) - actualLon1;

            var param1 = Math.Sin(actualLon2) * Math.Cos(actualLat2);
            var param2 = (Math.Cos(actualLat1) * Math.Sin(actualLat2)) -
                (Math.Sin(actualLat1) * Math.Cos(actualLat2) * Math.Cos(actualLon2));

            var ret = RadiansToDegrees(Math.Atan2(param1, param2));
            // Maps the Atan2 range of -180 to 180 into 0 to 360; for example -90 becomes 270.
            return (ret + 360) % 360;
        }

        /// <summary>
        /// Gets the perimeter of this geometry
        /// Only the first polygon is taken into account
        /// </summary>
        /// <param name="multiPolygon">a multi polygon</param>
        /// <returns>perimeter in meters</returns>
        public static double GetPerimeter(MultiPolygon multiPolygon)
        {
            // An empty multipolygon throws on index 0 instead of returning 0. Only the first
            // polygon counts.
            if (multiPolygon[0] != null)
                return GetPerimeter(multiPolygon[0]);
            else
                return 0;
        }

        /// <summary>
        /// Gets the permiter of this geometry
        /// </summary>
        /// <param name="polygon">a polygon</param>
        /// <returns>Perimeter in meters</returns>
        public static double GetPerimeter(Polygon polygon)
        {
            // Only the outer ring is measured; holes are excluded. A polygon with no rings throws
            // on index 0.
            var line = polygon[0];
            if (line == null)
                return 0;

            double perimiter = 0; // this will be returned

            //we are going to loop through each point to figure the perimiter
            for (int i = 0; i < line.Count; ++i)
            {
                var currentPoint = line[i];

                // The loop always returns here for a non-empty ring; the sum includes the closing
                // segment only when the ring repeats its first point.
                if (i == line.Count - 1)
                    return perimiter;

                var nextPoint = line[i + 1];

                perimiter += GetDistance(currentPoint, nextPoint);
            }

            return 0;
        }
    }
}
