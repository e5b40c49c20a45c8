// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// The rates of one polygon.
    /// </summary>
    public class RxShapeLookup
    {
        public List<RxRate> Rates { get; set; } = new List<RxRate>();

        public MultiPolygon Shape { get; set; }
    }
}
