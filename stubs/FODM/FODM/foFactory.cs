// Stand-in for the host's COM class FODM.foFactory, which can't be had: its projection helper.
using System;
using System.Runtime.InteropServices;
using MapShots.COM.FODM;

namespace FODM
{
    /// <summary>
    /// Projects lon/lat pairs onto a local plane (equirectangular, about the mean latitude).
    /// </summary>
    [ProgId("FODM.foFactory")]
    public class foFactory : IfoFactory
    {
        private const double EarthRadius = 6371008.8;

        /// <summary>
        /// False when a coordinate is not a number or out of range.
        /// </summary>
        public bool ProjectLLtoXY(double lon1, double lat1, double lon2, double lat2, ref double x, ref double y)
        {
            if (!IsLonLat(lon1, lat1) || !IsLonLat(lon2, lat2))
                return false;

            double toRadians = Math.PI / 180.0;
            x = (lon2 - lon1) * toRadians * Math.Cos((lat1 + lat2) / 2.0 * toRadians) * EarthRadius;
            y = (lat2 - lat1) * toRadians * EarthRadius;
            return true;
        }

        internal static bool IsLonLat(double lon, double lat)
        {
            return Math.Abs(lon) <= 180.0 && Math.Abs(lat) <= 90.0;
        }
    }
}
