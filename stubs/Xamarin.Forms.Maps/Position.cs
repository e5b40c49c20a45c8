// Stands in for Xamarin.Forms.Maps' Position (a latitude/longitude pair of the map package).
namespace Xamarin.Forms.Maps
{
    /// <summary>
    /// A geographic position in degrees.
    /// </summary>
    public struct Position
    {
        public Position(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }
}
