// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Shapes
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A closed line through points.
    /// </summary>
    public class LinearRing : Shape
    {
        public List<Point> Points { get; set; } = new List<Point>();

        public override ShapeTypeEnum Type
        {
            get { return ShapeTypeEnum.LinearRing; }
        }
    }
}
