// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A straight guidance line through two points.
    /// </summary>
    public class AbLine : GuidancePattern
    {
        public Point A { get; set; }

        public Point B { get; set; }

        public double? EastShiftComponent { get; set; }

        public double Heading { get; set; }

        public double? NorthShiftComponent { get; set; }
    }
}
