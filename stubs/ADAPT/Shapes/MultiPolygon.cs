// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Shapes
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Several polygons.
    /// </summary>
    public class MultiPolygon : Shape
    {
        public List<Polygon> Polygons { get; set; } = new List<Polygon>();

        public override ShapeTypeEnum Type
        {
            get { return ShapeTypeEnum.MultiPolygon; }
        }
    }
}
