// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Shapes
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A rectangle given by its extremes.
    /// </summary>
    public class BoundingBox
    {
        public NumericRepresentationValue MaxX { get; set; }

        public NumericRepresentationValue MaxY { get; set; }

        public NumericRepresentationValue MinX { get; set; }

        public NumericRepresentationValue MinY { get; set; }
    }
}
