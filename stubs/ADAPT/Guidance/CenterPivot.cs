// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A circular guidance pattern.
    /// </summary>
    public class CenterPivot : GuidancePattern
    {
        public Point Center { get; set; }

        public Point EndPoint { get; set; }

        public Point StartPoint { get; set; }
    }
}
