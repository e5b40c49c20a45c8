// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Prescriptions
{
    /// <summary>
    /// One rate for one product lookup.
    /// </summary>
    public class RxRate
    {
        public double Rate { get; set; }

        public int RxProductLookupId { get; set; }
    }
}
