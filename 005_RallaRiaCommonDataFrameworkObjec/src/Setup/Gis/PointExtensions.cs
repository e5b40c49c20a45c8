using System;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup.Gis
{
    /// <summary>
    /// Projects geographic points into UTM.
    /// </summary>
    public static class PointExtensions
    {
        /// <summary>
        /// Projects the point into UTM metres. The zone is the point's own unless one is given, so
        /// several points can share the frame of one zone even across a zone edge.
        /// </summary>
        /// <param name="point">The point, in WGS 84 degrees.</param>
        /// <param name="datum">The datum of the point; only WGS 84 is known, and null means WGS 84.</param>
        /// <param name="zone">The zone to project into; null for the point's own zone.</param>
        public static UtmPoint ToUtmPoint(this Point point, string datum = null, int? zone = null)
        {
            if (datum != null && !string.Equals(datum, "WGS84", StringComparison.OrdinalIgnoreCase))
            {
                throw new NotSupportedException("Only the WGS84 datum is supported: " + datum);
            }

            var utmZone = zone ?? UtmProjection.GetZone(point.Longitude, point.Latitude);
            double easting;
            double northing;
            UtmProjection.Forward(point.Latitude, point.Longitude, utmZone, out easting, out northing);
            return new UtmPoint(easting, northing, utmZone);
        }
    }
}
