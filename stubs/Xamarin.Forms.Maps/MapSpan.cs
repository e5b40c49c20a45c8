// Stands in for Xamarin.Forms.Maps' MapSpan (the region a map shows).
using System;

namespace Xamarin.Forms.Maps
{
    /// <summary>
    /// The region around a centre that a map shows, in degrees of latitude and longitude.
    /// </summary>
    public class MapSpan
    {
        private const double EarthCircumferenceMeters = 40075016.686;

        public MapSpan(Position center, double latitudeDegrees, double longitudeDegrees)
        {
            Center = center;
            LatitudeDegrees = latitudeDegrees;
            LongitudeDegrees = longitudeDegrees;
        }

        public Position Center { get; }

        public double LatitudeDegrees { get; }

        public double LongitudeDegrees { get; }

        public static MapSpan FromCenterAndRadius(Position center, Distance radius)
        {
            double latitudeDegrees = 2 * radius.Meters / EarthCircumferenceMeters * 360;
            double cos = Math.Cos(center.Latitude * Math.PI / 180);
            double longitudeDegrees = cos > 0 ? Math.Min(360, latitudeDegrees / cos) : 360;
            return new MapSpan(center, latitudeDegrees, longitudeDegrees);
        }
    }
}
