using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A list of points; as a polygon ring it repeats its first point at the end.
    /// </summary>
    public class MultiPoint : Shape
    {
        public MultiPoint()
        {
            Points = new List<Point>();
        }

        public int? Id { get; set; }

        public bool IdSpecified { get; set; }

        public List<Point> Points { get; set; }

        public DefinedTypeValue SignalType { get; set; }

        public override Geometry ToGeometry()
        {
            return new Geometry { GeometryType = GeometryType.MultiPoint, Shape = this };
        }
    }
}
