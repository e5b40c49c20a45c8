// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Guidance
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// A curved guidance line.
    /// </summary>
    public class AbCurve : GuidancePattern
    {
        public double? EastShiftComponent { get; set; }

        public double? Heading { get; set; }

        public double? NorthShiftComponent { get; set; }

        public int NumberOfSegments { get; set; }

        public List<LineString> Shape { get; set; } = new List<LineString>();
    }
}
