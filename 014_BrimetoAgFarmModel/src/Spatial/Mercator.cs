/*
 * Converts longitude and latitude in degrees to Mercator x and y, then on to an integer logical
 * scale, and back again. Longitude maps linearly, while latitude goes through the Mercator formula
 * and an iterative inverse. The logical value is the Mercator value times 50 plus a fixed offset,
 * rounded. Y is negated on the way in and on the way out, so logical Y grows southward.
 */
using System;
using System.Linq;

namespace Brimeto.Ag.FarmModel.Spatial
{
    /// <summary>
    /// Converts betweend logical/mercator and predefined to logical (spatial) 
    /// x and y values.
    /// </summary>
    public class Mercator
    {
        static readonly double MAJOR;
        static readonly double MINOR;
        static readonly double RATIO;
        static readonly double ECCENT;
        static readonly double COM;
        static readonly double DEG2RAD;
        static readonly double RAD2Deg;
        static readonly double PI2;

        static Mercator()
        {
            MAJOR = 6370997;
            MINOR = 6370997;
            // MAJOR and MINOR are equal, so RATIO is 1 and ECCENT and COM are 0. The eccentricity
            // terms below therefore reduce to factors of 1.
            RATIO = MINOR / MAJOR;
            ECCENT = Math.Sqrt(1.0 - (RATIO * RATIO));
            COM = 0.5 * ECCENT;

            DEG2RAD = Math.PI / 180.0;
            RAD2Deg = 180.0 / Math.PI;
            PI2 = Math.PI / 2.0;
        }


        #region Converts longitude to logical x and scales to AgData.Spatial Standard Scale

        /// <summary>
        /// Converts spatial standard scale X point to decimal longitude
        /// </summary>
        /// <param name="x">Logical X</param>
        /// <returns>Point Longitude</returns>
        public static double LogicalXtoLongitude(int x)
        {
            return MercatorXToLongitude(LogicalToMercator(x));
        }

        /// <summary>
        /// Converts spatial standard scale Y point to decimal latitude
        /// </summary>
        /// <param name="y">Logical Y</param>
        /// <returns>Point Latitude</returns>
        public static double LogicalYtoLatitude(int y)
        {
            return MercatorYToLatitude(-LogicalToMercator(y));
        }

        #endregion

        #region Converts latitude/longitude to logical x/y and scales to AgData.Spatial Standard Scale

        /// <summary>
        /// Converts decimal longitude to spatial standad scale X point
        /// </summary>
        /// <param name="longitude">Point longitude</param>
        /// <returns>Logical X</returns>
        internal static int LongitudeToLogicalX(double longitude)
        {
            return MercatorToLogical(LongitudeToMercatorX(longitude));
        }

        /// <summary>
        /// Converts decimal Latitude to spatial standad scale Y point
        /// </summary>
        /// <param name="longitude">Point latitude</param>
        /// <returns>Logical Y</returns>
        internal static int LatitudeToLogicalY(double longitude)
        {
            return MercatorToLogical(-LatitudeToMercatorY(longitude));
        }

        #endregion

        #region Convert Mercator/Logical Values

        static double LogicalToMercator(int v)
        {
            // This is the inverse of MercatorToLogical: logical 1050000000 gives Mercator 0, and
            // every 50 logical units make one Mercator unit, so 1050000500 gives 10.
            return (v - 1050000000) / 50.0;
        }

        static int MercatorToLogical(double v)
        {
            // Rounding to the nearest integer means a round trip can lose up to 0.01 Mercator
            // units.
            return (int)Math.Round(v * 50 + 1050000000);
        }

        #endregion

        #region Convert Various Longitudes/Latitudes/Mercator

        public static double LongitudeToMercatorX(double lon)
        {
            return MAJOR * DegToRad(lon);
        }

        public static double LatitudeToMercatorY(double lat)
        {
            // Latitude is clamped to ±89.5 degrees because the tangent below tends to zero at the
            // poles, and its logarithm would diverge.
            lat = Math.Min(89.5, Math.Max(lat, -89.5));
            double phi = DegToRad(lat);
            double sinphi = Math.Sin(phi);
            double eSinphi = ECCENT * sinphi;
            var scale = Math.Pow((1.0 - eSinphi) / (1.0 + eSinphi),COM);
            // At latitude 0 this is tan(pi/4) = 1, so the returned y is 0. Northern latitudes give
            // a value below 1 and so a positive result.
            double y = Math.Tan(0.5 * (PI2 - phi)) / scale;
            return 0.0 - MAJOR * Math.Log(y);
        }

        public static double MercatorXToLongitude(double x)
        {
            // This is the same as converting x / MAJOR radians to degrees.
            return RadToDeg(x) / MAJOR;
        }

        public static double MercatorYToLatitude(double y)
        {
            // Starts from the spherical inverse and refines phi until a step is at most 1e-9
            // radians or 15 passes have run. With ECCENT at 0 the first step is 0, so the loop
            // exits after one pass.
            double ts = Math.Exp(-y / MAJOR);
            double phi = PI2 - 2 * Math.Atan(ts);
            double dDphi = 1.0;
            for (int i = 0; Math.Abs(dDphi) > 0.000000001 && i < 15; i++)
            {
                double eSinphi = ECCENT * Math.Sin(phi);
                dDphi = PI2 - 2 * Math.Atan(ts * Math.Pow((1.0 - eSinphi) / (1.0 + eSinphi), COM)) - phi;
                phi += dDphi;
            }
            return RadToDeg(phi);
        }

        static double RadToDeg(double rad)
        {
            return rad * RAD2Deg;
        }

        static double DegToRad(double deg)
        {
            return deg * DEG2RAD;
        }
        #endregion

    }
}
