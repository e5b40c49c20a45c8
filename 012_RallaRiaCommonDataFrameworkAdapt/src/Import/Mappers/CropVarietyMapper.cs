/*
 * Converts ADAPT products that are crop varieties into client crop varieties. The list method
 * drops every other product type before mapping, so its result has no null entries. For each
 * variety, its brand and crop are looked up in the catalog by reference id and handed to the brand
 * mapper and the out-of-box converter. Its components go to the product detail mapper.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.AdaptMapper.Import.Converters;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AdaptProducts = AgGateway.ADAPT.ApplicationDataModel.Products;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class CropVarietyMapper : ICropVarietyMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly IOutOfBoxDataConverter _outOfBoxDataConverter;
        private readonly IProductDetailMapper _productDetailMapper;

        public CropVarietyMapper() : this(new BrandMapper(), new OutOfBoxDataConverter(), new ProductDetailMapper())
        {
        }

        public CropVarietyMapper(IBrandMapper brandMapper, IOutOfBoxDataConverter outOfBoxDataConverter, IProductDetailMapper productDetailMapper)
        {
            _brandMapper = brandMapper;
            _outOfBoxDataConverter = outOfBoxDataConverter;
            _productDetailMapper = productDetailMapper;
        }

        public List<CropVariety> Map(Catalog catalog, List<AdaptProducts.Product> products)
        {
            if (products == null) return null;

            return products.Where(x => x is AdaptProducts.CropVariety).Select(x => Map(catalog, x)).ToList();
        }

        public CropVariety Map(Catalog catalog, AdaptProducts.Product product)
        {
            // When called directly with any other product type, the single-item method returns
            // null.
            if (!(product is AdaptProducts.CropVariety)) return null;

            var adaptCropVariety = (AdaptProducts.CropVariety) product;

            // ReferenceIdSpecified and IsGMOSpecified are set to true whatever the source values
            // are, even when the manufacturer id is null.
            var cropVariety = new CropVariety
            {
                Id = product.Id.FindRallaRiaId(),
                Brand = FindAndMapBrand(catalog, product.BrandId),
                Crop = FindAndMapCrop(catalog, adaptCropVariety.CropId),
                Name = product.Description,
                ReferenceId = product.ManufacturerId,
                ReferenceIdSpecified = true,
                ProductDetails = _productDetailMapper.Map(product.ProductComponents, catalog),
                IsGMO = adaptCropVariety.GeneticallyEnhanced,
                IsGMOSpecified = true
            };

            return cropVariety;
        }

        private Brand FindAndMapBrand(Catalog catalog, int? brandId)
        {
            if (catalog.Brands == null) return null;

            // A missing brand id is compared as 0. SingleOrDefault throws if two catalog brands
            // share the reference id and gives null when none matches, and that null is still
            // passed to the brand mapper.
            var brand = catalog.Brands.SingleOrDefault(x => x.Id.ReferenceId == (brandId ?? 0));
            return _brandMapper.Map(brand);
        }

        private Crop FindAndMapCrop(Catalog catalog, int cropId)
        {
            if (catalog.Crops == null) return null;

            var crop = catalog.Crops.SingleOrDefault(x => x.Id.ReferenceId == cropId);
            return _outOfBoxDataConverter.ConvertCrop(crop);
        }
    }
}
