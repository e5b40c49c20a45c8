// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A mix of products.
    /// </summary>
    public class ProductMix : Product
    {
        public bool IsTemporary { get; set; }

        public NumericRepresentationValue TotalQuantity { get; set; }
    }
}
