/*
 * Holds one path vertex as a latitude and longitude pair of doubles; the path view model writes it
 * as a [lon, lat] JSON array.
 */
namespace Mitevex.Core.ViewModel
{
    public class FieldReportPathData
    {
        public FieldReportPathData()
        {
        }

        public FieldReportPathData(double lat, double lon)
        {
            this.lat = lat;
            this.lon = lon;
        }
        public double lon { get; set; }
        public double lat { get; set; }

        public bool isSamePoint(double lat, double lon)
        {
            // Uses exact double equality with no tolerance, so points that differ only by rounding
            // count as different.
            if (this.lat == lat && this.lon == lon)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
