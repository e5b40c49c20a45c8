/*
 * An immutable latitude and longitude pair; KmlPolygon builds it with latitude first, swapping
 * KML's longitude,latitude order.
 */
namespace Mitevex.Core.KML
{
    public class KmlCoordinate
    {
        public readonly double Latitude;
        public readonly double Longitude;

        public KmlCoordinate(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }
    }
}
