/*
 * Converts an ADAPT product into an EpaProduct, looking up its brand in the catalog and taking the
 * registration number from a context item. Brand, form and product components are passed to
 * injected mappers.
 */
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using EpaProduct = RallaRia.CommonDataFramework.ObjectModel.Setup.EpaProduct;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class EpaProductMapper : IEpaProductMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductDetailMapper _productDetailMapper;

        public EpaProductMapper()
            : this(new BrandMapper(), new MaterialClassificationMapper(), new ProductDetailMapper())
        {
        }

        public EpaProductMapper(IBrandMapper brandMapper, IMaterialClassificationMapper materialClassificationMapper, IProductDetailMapper productDetailMapper)
        {
            _brandMapper = brandMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productDetailMapper = productDetailMapper;
        }

        public EpaProduct Map(Catalog catalog, Product adaptProduct)
        {
            if (adaptProduct == null)
            {
                return null;
            }

            // The brand is found by reference id; no match passes null to the brand mapper, and
            // duplicate ids make SingleOrDefault throw.
            var brand = catalog.Brands.SingleOrDefault(x => x.Id.ReferenceId == adaptProduct.BrandId);
            // The context item with Code "1" supplies EpaRegistrationNumber; two such items throw,
            // and none leaves the number null.
            var epaNumber = adaptProduct.ContextItems.SingleOrDefault(x => x.Code == "1");

            // Both Specified flags are set to true regardless of whether Form or ManufacturerId
            // carry a value.
            return new EpaProduct
            {
                Id = adaptProduct.Id.FindRallaRiaId(),
                Brand = _brandMapper.Map(brand),
                Name = adaptProduct.Description,
                MaterialClassification = _materialClassificationMapper.Map(adaptProduct.Form),
                MaterialClassificationSpecified = true,
                EpaRegistrationNumber = epaNumber != null ? epaNumber.Value : null,
                ProductDetails = _productDetailMapper.Map(adaptProduct.ProductComponents, catalog),
                ReferenceId = adaptProduct.ManufacturerId,
                ReferenceIdSpecified = true
            };
        }
    }
}
