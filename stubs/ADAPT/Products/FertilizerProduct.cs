// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    /// <summary>
    /// A fertilizer.
    /// </summary>
    public class FertilizerProduct : Product
    {
        public bool IsManure { get; set; }
    }
}
