using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    ///<summary>
    /// Provides the technique to calculate the heading for geographical points.
    ///</summary>
    public class HeadingCalculator : IHeadingCalculator
    {
        /// <summary>
        /// The conversion factor to convert degrees to radians
        /// </summary>
        private const double DegreesToRadiansFactor = Math.PI / 180;

        /// <summary>
        /// The conversion factor to convert radians to degrees.
        /// </summary>
        private const double RadiansToDegreesFactor = 180 / Math.PI;

        /// <summary>
        /// Calculates the heading for the two provided geographical points.
        /// </summary>
        /// <param name="start">The starting point</param>
        /// <param name="end">The ending point</param>
        /// <returns>The heading in degrees</returns>
        /// <remarks>This is a mathematically approximated heading algorithm.</remarks>
        public double Calculate(Point start, Point end)
        {
            // A missing point gives a heading of 0 rather than an exception, so callers cannot
            // tell it from a due-north result.
            if (start == null || end == null)
            {
                return 0;
            }

            double startLat = ConvertToRadians(start.Latitude);
            double startLonRadians = ConvertToRadians(start.Longitude);
            double endLat = ConvertToRadians(end.Latitude);
            double endLonRadians = ConvertToRadians(end.Longitude);
            // Arguments go end-first, matching the parameter order of CalculateBearing; swapping
            // them reverses the sign of both differences.
            var calculatedHeading = CalculateBearing(endLonRadians, startLonRadians, endLat, startLat);

            // The result lies between 0 and 360 degrees, measured clockwise from north, e.g. due
            // east (dLat 0, dLon > 0) gives 90 and due west gives 270.
            return ConvertToDegrees(calculatedHeading);
        }

        /// <summary>
        /// The bearing from point 1 to point 2.
        /// </summary>
        /// <param name="endLonRadians">The ending point longitude in radians</param>
        /// <param name="startLonRadians">The starting point longitude in radians</param>
        /// <param name="endLatRadians">The ending point latitude in radians</param>
        /// <param name="startLatRadians">The starting point latitude in radians</param>
        /// <returns>The heading in radians</returns>
        private static double CalculateBearing(double endLonRadians, double startLonRadians, double endLatRadians, double startLatRadians)
        {
            //Find the longitudinal difference.
            double dLon = endLonRadians - startLonRadians;
            // Latitude and longitude differences are used as flat-plane components without any
            // cosine scaling, so the heading is only approximate away from the equator.
            double dLat = endLatRadians - startLatRadians;

            //Overflow prevention
            if (dLon == 0)
            {
                // With no longitude change the heading is straight north (0) or south (pi); equal
                // latitudes also land here and return pi.
                return endLatRadians > startLatRadians ? 0 : Math.PI;
            }

            //Calculate Aviation Formula (East of North, negative)
            double tempHeading = -1 * Math.Atan(dLat / dLon) + Math.PI / 2;
            // Atan only covers a half-circle, so westward moves are shifted by pi into the 180 to
            // 360 degree range.
            if (dLon < 0)
            {
                tempHeading += Math.PI;
            }
            return tempHeading;
        }

        /// <summary>
        /// Converts degrees to radians.
        /// </summary>
        /// <param name="degrees">The angle in degrees</param>
        /// <returns>The angle in radians</returns>
        private static double ConvertToRadians(double degrees)
        {
            return degrees * DegreesToRadiansFactor;
        }

        /// <summary>
        /// Converts radians to degrees.
        /// </summary>
        /// <param name="radians">The angle in radians</param>
        /// <returns>The angle in degrees</returns>
        private static double ConvertToDegrees(double radians)
        {
            return radians * RadiansToDegreesFactor;
        }
    }
}
