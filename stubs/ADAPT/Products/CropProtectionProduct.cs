// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    /// <summary>
    /// A crop protection product.
    /// </summary>
    public class CropProtectionProduct : Product
    {
    }
}
