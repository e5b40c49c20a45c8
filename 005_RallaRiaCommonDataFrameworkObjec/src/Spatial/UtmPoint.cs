using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// A position in metres within one UTM zone (WGS 84). Northings south of the equator are
    /// negative, with no false northing.
    /// </summary>
    public class UtmPoint
    {
        public UtmPoint(double easting, double northing, int zone)
        {
            Easting = easting;
            Northing = northing;
            Zone = zone;
        }

        public double Easting { get; set; }

        public double Northing { get; set; }

        public int Zone { get; set; }

        /// <summary>
        /// Converts back to a geographic point in degrees.
        /// </summary>
        public Point ToPoint()
        {
            double latitude;
            double longitude;
            UtmProjection.Inverse(Easting, Northing, Zone, out latitude, out longitude);
            return new Point(longitude, latitude);
        }
    }
}
