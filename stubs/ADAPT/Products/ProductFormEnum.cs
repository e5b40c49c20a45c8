// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    /// <summary>
    /// The physical form of a product.
    /// </summary>
    public enum ProductFormEnum
    {
        Unknown,
        None,
        Gas,
        Liquid,
        Solid
    }
}
