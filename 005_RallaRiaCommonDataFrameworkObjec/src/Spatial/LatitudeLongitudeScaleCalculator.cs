using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Calculates the scaling factors for an object using latitude/longitude coordinates.
    /// </summary>
    public class LatitudeLongitudeScaleCalculator : ILatitudeLongitudeScaleCalculator
    {
        /// <summary>
        /// Millimeters per degree conversion factor.
        /// </summary>
        /// <remarks>10^6m/deg * 10^-3mm/m * 1/57.29578 = 17.45329</remarks>
        private const double MillimeterPerDegreeConversionFactor = 17.45329251994;

        /// <summary>
        /// Semi-major axis of reference ellipsoid in Meters.
        /// </summary>
        private const double RefEllipsoidA = 6378137.0;

        /// <summary>
        /// Eccentricity of reference ellipsoid.
        /// </summary>
        private const double RefEllipsoidEccentricity = 0.006694379990141317;

        /// <summary>
        /// Calculates the scaling factors for the specified latitude.
        /// </summary>
        /// <param name="latitude">The latitude to use for the calculations</param>
        /// <returns>A model containing the scale factors</returns>
        public LatitudeLongitudeScaleModel Calculate(double latitude)
        {
            // Calculate the factors.
            var radiansLatitude = latitude * Math.PI / 180.0;
            // Every other factor depends on latitude only through its sine, apart from the cosine
            // in the longitude scale.
            var sineLatitude = Math.Sin(radiansLatitude);
            // This "radius" is the unitless term sqrt(1 - e^2 sin^2 lat), which is 1 at the
            // equator and about 0.9966 at the poles.
            var radius = CalculateRadius(sineLatitude);
            // Nu is the prime-vertical radius of curvature in metres, e.g. 6378137 at the equator.
            var nu = CalculateNu(sineLatitude, radius);

            // At the equator the results are about 110574000 mm per degree of latitude and
            // 111319000 mm per degree of longitude.
            return new LatitudeLongitudeScaleModel
            {
                MillimetersPerDegreeLatitude = CalculateLatitudeScaleFactor(radius),
                MillimetersPerDegreeLongitude = CalculateLongitudeScaleFactor(nu, radiansLatitude)
            };
        }

        /// <summary>
        /// Calculates the radius value of the sine latitude.
        /// </summary>
        /// <param name="sineLatitude">The sine of the lattitude</param>
        /// <returns>The radius</returns>
        private static double CalculateRadius(double sineLatitude)
        {
            return Math.Sqrt(1 - RefEllipsoidEccentricity * sineLatitude * sineLatitude);
        }

        /// <summary>
        /// Calculates the Nu value for the specified latitude and radius.
        /// </summary>
        /// <param name="sineLatitude">The sine of the latitude</param>
        /// <param name="radius">The radius of the latitude</param>
        /// <returns>The Nu value</returns>
        private static double CalculateNu(double sineLatitude, double radius)
        {
            // Near the equator a first-order series a(1 + e^2 sin^2 / 2) replaces a / radius; the
            // two agree to within rounding there.
            if (Math.Abs(sineLatitude) < 0.0001)
            {
                return RefEllipsoidA * (1 + RefEllipsoidEccentricity * sineLatitude * sineLatitude * 0.5);
            }
            return (RefEllipsoidA / (radius));
        }

        /// <summary>
        /// Calculates the latitude scale factor for the specified parameters.
        /// </summary>
        /// <param name="radius">The radius for the current latitude</param>
        /// <returns>The latitude scale factor</returns>
        private static double CalculateLatitudeScaleFactor(double radius)
        {
            // Meridian radius of curvature a(1 - e^2) / radius^3, scaled to millimetres per
            // degree.
            return (RefEllipsoidA * (1 - RefEllipsoidEccentricity)) / (radius * radius * radius) * MillimeterPerDegreeConversionFactor;
        }

        /// <summary>
        /// Calculates the longitude scale factor for the parameters provided.
        /// </summary>
        /// <param name="nu">The nu value for the current latitude</param>
        /// <param name="radiansLatitude">The latitude in radians</param>
        /// <returns>The longitude scale factor</returns>
        private static double CalculateLongitudeScaleFactor(double nu, double radiansLatitude)
        {
            // At the poles the cosine is 0, so longitude scale drops to zero.
            return (nu * Math.Cos(radiansLatitude) * MillimeterPerDegreeConversionFactor);
        }
    }


    /// <summary>
    /// Represents a scale model for latitude and longitude positions.
    /// </summary>
    public struct LatitudeLongitudeScaleModel
    {
        /// <summary>
        /// Gets or sets the millimeters per degree of movement along the longitude.
        /// </summary>
        public double MillimetersPerDegreeLongitude { get; set; }

        /// <summary>
        ///  Gets or sets the millimeters per degree of movement along the latitude.
        /// </summary>
        public double MillimetersPerDegreeLatitude { get; set; }
    }
}
