namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A geographic position in degrees (WGS 84). The constructor takes longitude first, like x and
    /// y.
    /// </summary>
    public class Point : Shape
    {
        /// <summary>
        /// The point at 0° longitude, 0° latitude, written where a point is missing.
        /// </summary>
        public static Point EmptyPoint
        {
            get { return new Point(0, 0); }
        }

        public Point()
        {
        }

        public Point(double longitude, double latitude)
        {
            Longitude = longitude;
            Latitude = latitude;
        }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public override Geometry ToGeometry()
        {
            return new Geometry { GeometryType = GeometryType.Point, Shape = this };
        }
    }
}
