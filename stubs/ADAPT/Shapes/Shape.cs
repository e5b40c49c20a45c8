// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Shapes
{
    using System;

    /// <summary>
    /// A shape.
    /// </summary>
    public abstract class Shape
    {
        public int? Id { get; set; }

        public abstract ShapeTypeEnum Type { get; }
    }
}
