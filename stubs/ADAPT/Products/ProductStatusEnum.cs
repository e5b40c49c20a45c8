// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    /// <summary>
    /// Whether a product is in use.
    /// </summary>
    public enum ProductStatusEnum
    {
        Active,
        Inactive
    }
}
