// Stands in for Xamarin.Forms.Maps' Distance (a length on the map, kept in metres).
namespace Xamarin.Forms.Maps
{
    /// <summary>
    /// A distance, kept in metres.
    /// </summary>
    public struct Distance
    {
        private const double MetersPerMile = 1609.344;

        public Distance(double meters)
        {
            Meters = meters;
        }

        public double Meters { get; }

        public static Distance FromMiles(double miles)
        {
            return new Distance(miles * MetersPerMile);
        }
    }
}
