// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A part of a product or mix.
    /// </summary>
    public class ProductComponent
    {
        public int IngredientId { get; set; }

        public bool IsCarrier { get; set; }

        public bool IsProduct { get; set; }

        public NumericRepresentationValue Quantity { get; set; }
    }
}
