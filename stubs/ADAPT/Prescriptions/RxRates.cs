// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    using System.Collections.Generic;

    /// <summary>
    /// The rates of one cell.
    /// </summary>
    public class RxRates
    {
        public List<RxRate> RxRate { get; set; } = new List<RxRate>();
    }
}
