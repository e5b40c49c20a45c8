using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup.Gis
{
    /// <summary>
    /// Transverse Mercator on the WGS 84 ellipsoid with the UTM scale (0.9996) and false easting
    /// (500,000 m), by the series of the USGS "Map Projections - A Working Manual" (Snyder 1987).
    /// No false northing is added south of the equator: northings there are negative, so one zone
    /// stays one continuous metric frame and the inverse needs no hemisphere.
    /// </summary>
    internal static class UtmProjection
    {
        private const double SemiMajorAxis = 6378137.0;
        private const double Flattening = 1 / 298.257223563;
        private const double ScaleFactor = 0.9996;
        private const double FalseEasting = 500000.0;
        private const double DegreesToRadians = Math.PI / 180;

        private static readonly double EccentricitySquared = Flattening * (2 - Flattening);
        private static readonly double SecondEccentricitySquared = EccentricitySquared / (1 - EccentricitySquared);

        /// <summary>
        /// The standard 6° zone of a position, with the Norway (32V) and Svalbard (31X to 37X)
        /// exceptions. Longitude 180 belongs to zone 60.
        /// </summary>
        public static int GetZone(double longitude, double latitude)
        {
            if (latitude >= 56 && latitude < 64 && longitude >= 3 && longitude < 12)
            {
                return 32;
            }

            if (latitude >= 72 && latitude < 84 && longitude >= 0 && longitude < 42)
            {
                if (longitude < 9) return 31;
                if (longitude < 21) return 33;
                if (longitude < 33) return 35;
                return 37;
            }

            var zone = (int)Math.Floor((longitude + 180) / 6) + 1;
            return Math.Min(Math.Max(zone, 1), 60);
        }

        public static double GetCentralMeridian(int zone)
        {
            return (zone - 1) * 6 - 180 + 3;
        }

        /// <summary>
        /// Projects a latitude/longitude in degrees into easting and northing in metres of the
        /// given zone.
        /// </summary>
        public static void Forward(double latitude, double longitude, int zone, out double easting, out double northing)
        {
            var e2 = EccentricitySquared;
            var ep2 = SecondEccentricitySquared;
            var phi = latitude * DegreesToRadians;
            var sinPhi = Math.Sin(phi);
            var cosPhi = Math.Cos(phi);
            var tanPhi = Math.Tan(phi);

            var n = SemiMajorAxis / Math.Sqrt(1 - e2 * sinPhi * sinPhi);
            var t = tanPhi * tanPhi;
            var c = ep2 * cosPhi * cosPhi;
            var a = cosPhi * (longitude - GetCentralMeridian(zone)) * DegreesToRadians;
            var m = MeridianArc(phi);

            easting = ScaleFactor * n * (a + (1 - t + c) * Math.Pow(a, 3) / 6
                                         + (5 - 18 * t + t * t + 72 * c - 58 * ep2) * Math.Pow(a, 5) / 120)
                      + FalseEasting;
            northing = ScaleFactor * (m + n * tanPhi * (a * a / 2
                                                        + (5 - t + 9 * c + 4 * c * c) * Math.Pow(a, 4) / 24
                                                        + (61 - 58 * t + t * t + 600 * c - 330 * ep2) * Math.Pow(a, 6) / 720));
        }

        /// <summary>
        /// The inverse of Forward: easting and northing in metres of a zone back to degrees.
        /// </summary>
        public static void Inverse(double easting, double northing, int zone, out double latitude, out double longitude)
        {
            var e2 = EccentricitySquared;
            var ep2 = SecondEccentricitySquared;
            var x = easting - FalseEasting;
            var m = northing / ScaleFactor;
            var mu = m / (SemiMajorAxis * (1 - e2 / 4 - 3 * e2 * e2 / 64 - 5 * e2 * e2 * e2 / 256));
            var e1 = (1 - Math.Sqrt(1 - e2)) / (1 + Math.Sqrt(1 - e2));

            var phi1 = mu + (3 * e1 / 2 - 27 * Math.Pow(e1, 3) / 32) * Math.Sin(2 * mu)
                          + (21 * e1 * e1 / 16 - 55 * Math.Pow(e1, 4) / 32) * Math.Sin(4 * mu)
                          + (151 * Math.Pow(e1, 3) / 96) * Math.Sin(6 * mu)
                          + (1097 * Math.Pow(e1, 4) / 512) * Math.Sin(8 * mu);

            var sinPhi1 = Math.Sin(phi1);
            var cosPhi1 = Math.Cos(phi1);
            var tanPhi1 = Math.Tan(phi1);
            var c1 = ep2 * cosPhi1 * cosPhi1;
            var t1 = tanPhi1 * tanPhi1;
            var n1 = SemiMajorAxis / Math.Sqrt(1 - e2 * sinPhi1 * sinPhi1);
            var r1 = SemiMajorAxis * (1 - e2) / Math.Pow(1 - e2 * sinPhi1 * sinPhi1, 1.5);
            var d = x / (n1 * ScaleFactor);

            var phi = phi1 - (n1 * tanPhi1 / r1) * (d * d / 2
                                                    - (5 + 3 * t1 + 10 * c1 - 4 * c1 * c1 - 9 * ep2) * Math.Pow(d, 4) / 24
                                                    + (61 + 90 * t1 + 298 * c1 + 45 * t1 * t1 - 252 * ep2 - 3 * c1 * c1) * Math.Pow(d, 6) / 720);
            var lambda = (d - (1 + 2 * t1 + c1) * Math.Pow(d, 3) / 6
                          + (5 - 2 * c1 + 28 * t1 - 3 * c1 * c1 + 8 * ep2 + 24 * t1 * t1) * Math.Pow(d, 5) / 120) / cosPhi1;

            latitude = phi / DegreesToRadians;
            longitude = GetCentralMeridian(zone) + lambda / DegreesToRadians;
        }

        /// <summary>
        /// The distance along the meridian from the equator to latitude phi (radians).
        /// </summary>
        private static double MeridianArc(double phi)
        {
            var e2 = EccentricitySquared;
            var e4 = e2 * e2;
            var e6 = e4 * e2;
            return SemiMajorAxis * ((1 - e2 / 4 - 3 * e4 / 64 - 5 * e6 / 256) * phi
                                    - (3 * e2 / 8 + 3 * e4 / 32 + 45 * e6 / 1024) * Math.Sin(2 * phi)
                                    + (15 * e4 / 256 + 45 * e6 / 1024) * Math.Sin(4 * phi)
                                    - (35 * e6 / 3072) * Math.Sin(6 * phi));
        }
    }
}
