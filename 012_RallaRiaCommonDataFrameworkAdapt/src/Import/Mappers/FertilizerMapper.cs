/*
 * Converts ADAPT fertilizer products into Fertilizer objects. The list overload keeps only
 * fertilizer products and maps each through the single-product overload. That overload looks up
 * the brand in the catalog, reads the registration number from a context item, and asks the
 * out-of-box converter for the fertilizer type. isCarrier is passed through to that converter and
 * defaults to false. Form and components go to the material classification and product detail
 * mappers.
 */
using System.Collections.Generic;
using System.Linq;
using AdaptFertilizerProduct = AgGateway.ADAPT.ApplicationDataModel.Products.FertilizerProduct;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using FertilizerProduct = RallaRia.CommonDataFramework.ObjectModel.Setup.Fertilizer;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class FertilizerMapper : IFertilizerMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductDetailMapper _productDetailMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        public FertilizerMapper()
            : this(new BrandMapper(), new MaterialClassificationMapper(), new ProductDetailMapper(), new OutOfBoxDataConverter())
        {
        }

        public FertilizerMapper(IBrandMapper brandMapper, IMaterialClassificationMapper materialClassificationMapper, IProductDetailMapper productDetailMapper, IOutOfBoxDataConverter outOfBoxDataConverter)
        {
            _brandMapper = brandMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productDetailMapper = productDetailMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        public List<FertilizerProduct> Map(Catalog catalog, List<Product> products)
        {
            if (products == null)
            {
                return null;
            }

            // Filtering first drops non-fertilizer products instead of mapping them to null, so
            // the result can be shorter than the input.
            return products.Where(x => x is AdaptFertilizerProduct).Select(x => Map(catalog, x)).ToList();
        }

        public FertilizerProduct Map(Catalog catalog, Product product, bool isCarrier = false)
        {
            var adaptProduct = product as AdaptFertilizerProduct;

            // A direct call with any other product type returns null.
            if (adaptProduct == null)
            {
                return null;
            }

            // A null ContextItems list leaves the registration number null; the item with Code "1"
            // supplies it otherwise, and two such items throw.
            var epaNumber = product.ContextItems != null ? product.ContextItems.SingleOrDefault(x => x.Code == "1") : null;

            return new FertilizerProduct
            {
                Id = product.Id.FindRallaRiaId(),
                Brand = FindAndMapBrand(catalog, product.BrandId),
                EpaRegistrationNumber = epaNumber != null ? epaNumber.Value : null,
                FertilizerType = _outOfBoxDataConverter.ConvertProductType(adaptProduct, isCarrier),
                MaterialClassification = _materialClassificationMapper.Map(product.Form),
                MaterialClassificationSpecified = true,
                Name = product.Description,
                ProductDetails = _productDetailMapper.Map(adaptProduct.ProductComponents, catalog),
                ReferenceId = adaptProduct.ManufacturerId,
                ReferenceIdSpecified = true
            };
        }

        /// <summary>
        /// Returns null without calling the brand mapper when the catalog has no brand list.
        /// </summary>
        private ObjectModel.Setup.Brand FindAndMapBrand(Catalog catalog, int? brandId)
        {
            if (catalog.Brands == null)
            {
                return null;
            }

            // A null brandId becomes 0 through GetValueOrDefault, so a product without a brand
            // matches a catalog brand whose reference id is 0 if one exists; otherwise the brand
            // mapper gets null.
            var brand = catalog.Brands.SingleOrDefault(x => x.Id.ReferenceId == brandId.GetValueOrDefault());

            return _brandMapper.Map(brand);
        }
    }
}
