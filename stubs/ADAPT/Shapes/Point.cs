// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Shapes
{
    using System;

    /// <summary>
    /// A point (X is longitude, Y latitude).
    /// </summary>
    public class Point : Shape
    {
        public double X { get; set; }

        public double Y { get; set; }

        public double? Z { get; set; }

        public override ShapeTypeEnum Type
        {
            get { return ShapeTypeEnum.Point; }
        }
    }
}
