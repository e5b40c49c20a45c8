/*
 * Converts ADAPT product mixes from the catalog into framework ProductMix objects. Components are
 * split by their IsCarrier flag. The one carrier goes through the component mapper with the
 * carrier flag set, and the rest become the mix's component list. The mix's total quantity becomes
 * its solution rate. Form and lock state are mapped as well, and both Specified flags are always
 * set to true.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;
using ProductComponent = AgGateway.ADAPT.ApplicationDataModel.Products.ProductComponent;
using ProductMix = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix;
using ProductMixComponent = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ProductMixMapper : IProductMixMapper
    {
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductMixComponentMapper _productMixComponentMapper;
        private readonly IVariableNumberMapper _variableNumberMapper;

        public ProductMixMapper() : this(new MaterialClassificationMapper(), new ProductMixComponentMapper(), new VariableNumberMapper())
        {
        }

        public ProductMixMapper(IMaterialClassificationMapper materialClassificationMapper, IProductMixComponentMapper productMixComponentMapper, IVariableNumberMapper variableNumberMapper)
        {
            _materialClassificationMapper = materialClassificationMapper;
            _productMixComponentMapper    = productMixComponentMapper;
            _variableNumberMapper         = variableNumberMapper;
        }

        public List<ProductMix> Map(Catalog catalog, List<Product> productMixes)
        {
            // Null in gives null out. Products that are not mixes are filtered out first, so they
            // never show up as null entries.
            if (productMixes == null) { return null; }
            return productMixes.Where(x => x is AgGateway.ADAPT.ApplicationDataModel.Products.ProductMix).Select(x => Map(catalog, x)).ToList();
        }

        public ProductMix Map(Catalog catalog, Product product)
        {
            // Guards direct callers, since through the list overload every product is already a
            // mix.
            if (!(product is AgGateway.ADAPT.ApplicationDataModel.Products.ProductMix)) { return null; }

            var productMix = (AgGateway.ADAPT.ApplicationDataModel.Products.ProductMix)product;

            var components = new List<ProductComponent>();
            // Without components the list stays empty, so Components becomes an empty list rather
            // than null.
            if (product.ProductComponents != null)
            {
                components = product.ProductComponents.Where(x => x.IsCarrier == false).ToList();
            }

            // IsLocked is the inverse of IsTemporary, so a temporary mix is imported unlocked.
            // GetCarrier receives the unfiltered components because it selects the carrier itself.
            var productMixMap = new ProductMix
            {
                Id = product.Id.FindRallaRiaId(),
                Carrier                  = GetCarrier(catalog, product.ProductComponents),
                Components               = _productMixComponentMapper.Map(catalog, components),
                IsLocked                 = !productMix.IsTemporary,
                IsLockedSpecified        = true,
                MaterialClassification   = _materialClassificationMapper.Map(product.Form),
                MaterialClassificationSpecified = true,
                Name                     = product.Description,
                SolutionRate             = _variableNumberMapper.Map(productMix.TotalQuantity)
            };

            return productMixMap;
        }

        private ProductMixComponent GetCarrier(Catalog catalog, List<ProductComponent> components)
        {
            if (components == null || !components.Any()) { return null; }
            // SingleOrDefault throws if more than one component is flagged as carrier. With none,
            // null is passed on, and the component mapper returns null for it, leaving the mix
            // without a carrier.
            var matchingComponent = components.SingleOrDefault(x => x.IsCarrier);

            return _productMixComponentMapper.Map(catalog, matchingComponent, true);
        }
    }
}
