/*
 * Converts ADAPT products into framework Chemical objects, keeping only crop protection products.
 * The chemical type comes from the out-of-box converter, which is told whether the product is a
 * carrier. The form goes to the material classification mapper, and the components go to the
 * product detail mapper along with the catalog for lookups. The brand is found by matching the
 * product's brand id among the catalog's brands.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class ChemicalMapper : IChemicalMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductDetailMapper _productDetailMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;

        /// <summary>
        /// Builds default collaborators; the other constructor takes injected ones.
        /// </summary>
        public ChemicalMapper()
            : this(new BrandMapper(), new MaterialClassificationMapper(), new ProductDetailMapper(), new OutOfBoxDataConverter())
        {
        }

        public ChemicalMapper(IBrandMapper brandMapper, IMaterialClassificationMapper materialClassificationMapper,
            IProductDetailMapper productDetailMapper, IOutOfBoxDataConverter outOfBoxDataConverter)
        {
            _brandMapper = brandMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productDetailMapper = productDetailMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
        }

        /// <summary>
        /// Only CropProtectionProduct instances are mapped, whatever ProductType they carry.
        /// </summary>
        public List<Chemical> Map(Catalog catalog, List<Product> products)
        {
            // Null input gives null, and products of other kinds are dropped rather than kept as
            // null entries.
            return products == null
                ? null
                : products.Where(x => x is CropProtectionProduct).Select(x => Map(catalog, x)).ToList();
        }

        public Chemical Map(Catalog catalog, Product product, bool isCarrier = false)
        {
            // When called directly, a product of another kind returns null instead of a chemical.
            if (!(product is CropProtectionProduct))
            {
                return null;
            }

            var cropProtectionProduct = (CropProtectionProduct) product;

            return new Chemical
            {
                Id = product.Id.FindRallaRiaId(),
                Name = product.Description,
                Brand = FindAndMapBrand(catalog, product.BrandId),
                ChemicalType = _outOfBoxDataConverter.ConvertProductType(product, isCarrier),
                MaterialClassification = _materialClassificationMapper.Map(product.Form),
                MaterialClassificationSpecified = true,
                ProductDetails = _productDetailMapper.Map(cropProtectionProduct.ProductComponents, catalog),
                ReferenceId = cropProtectionProduct.ManufacturerId,
                ReferenceIdSpecified = true
            };
        }

        /// <summary>
        /// Returns null when the catalog has no brands or no brand matches; a null brand id finds
        /// no brand whose reference id has a value. Duplicate reference ids make SingleOrDefault
        /// throw.
        /// </summary>
        private Brand FindAndMapBrand(Catalog catalog, int? brandId)
        {
            if (catalog.Brands == null)
            {
                return null;
            }

            var brand = catalog.Brands.SingleOrDefault(b => b.Id.ReferenceId == brandId);
            // A missing brand is still passed on, and the brand mapper turns it into null.
            return _brandMapper.Map(brand);
        }
    }
}
