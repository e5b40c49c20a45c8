// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A spiral guidance pattern.
    /// </summary>
    public class Spiral : GuidancePattern
    {
        public LineString Shape { get; set; }
    }
}
