namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A straight segment between two points.
    /// </summary>
    public class Line : Shape
    {
        public Point Point1 { get; set; }

        public Point Point2 { get; set; }

        public override Geometry ToGeometry()
        {
            return new Geometry { GeometryType = GeometryType.Line, Shape = this };
        }
    }
}
