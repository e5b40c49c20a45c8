// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;

    /// <summary>
    /// A product.
    /// </summary>
    public abstract class Product
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public int? BrandId { get; set; }

        public CategoryEnum Category { get; set; }

        public List<ContextItem> ContextItems { get; set; } = new List<ContextItem>();

        public NumericRepresentationValue Density { get; set; }

        public string Description { get; set; }

        public ProductFormEnum Form { get; set; }

        public int? ManufacturerId { get; set; }

        public List<ProductComponent> ProductComponents { get; set; } = new List<ProductComponent>();

        public ProductTypeEnum ProductType { get; set; }

        public ProductStatusEnum Status { get; set; }
    }
}
