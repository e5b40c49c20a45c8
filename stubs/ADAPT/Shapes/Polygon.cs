// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Shapes
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// A polygon with its holes.
    /// </summary>
    public class Polygon : Shape
    {
        public LinearRing ExteriorRing { get; set; }

        public List<LinearRing> InteriorRings { get; set; } = new List<LinearRing>();

        public override ShapeTypeEnum Type
        {
            get { return ShapeTypeEnum.Polygon; }
        }
    }
}
