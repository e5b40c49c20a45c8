// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    /// <summary>
    /// The kind of product.
    /// </summary>
    public enum ProductTypeEnum
    {
        Generic,
        Chemical,
        Commercial,
        CropProtection,
        Fertilizer,
        Mix,
        SolidMaterial,
        Variety
    }
}
