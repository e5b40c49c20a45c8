using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A polygon as exterior and interior rings. A polygon read from WKB holds its one ring in
    /// Points instead.
    /// </summary>
    public class Polygon : Shape
    {
        public Polygon()
        {
            Exteriors = new List<MultiPoint>();
            Interiors = new List<MultiPoint>();
        }

        public int? Id { get; set; }

        public List<MultiPoint> Exteriors { get; set; }

        public List<MultiPoint> Interiors { get; set; }

        public List<Point> Points { get; set; }

        public override Geometry ToGeometry()
        {
            return new Geometry { GeometryType = GeometryType.Polygon, Shape = this };
        }
    }
}
