/*
 * Converts common data framework crop varieties into ADAPT CropVariety seed products and registers
 * them in the catalog. A variety whose id already resolves to a catalog product is returned from
 * the catalog instead of being built again. Otherwise its brand, crop, density and product
 * components are resolved through the injected mappers, which receive the same catalog. The new
 * product is then tagged with the framework id and added. The catalog is shared state, so each
 * call sees what earlier calls added.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Brand = RallaRia.CommonDataFramework.ObjectModel.Setup.Brand;
using CDFCrop = RallaRia.CommonDataFramework.ObjectModel.Setup.Crop;
using CDFCropVariety = RallaRia.CommonDataFramework.ObjectModel.Setup.CropVariety;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class CropVarietyMapper : ICropVarietyMapper
    {
        private readonly IBrandMapper _brandMapper;
        private readonly ICropMapper _cropMapper;
        private readonly IProductComponentsMapper _productComponentsMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IUniqueIdMapper _uniqueIdMapper;

        /// <summary>
        /// The parameterless constructor wires the concrete mappers; the second constructor lets
        /// callers substitute their own.
        /// </summary>
        public CropVarietyMapper() : this(new UniqueIdMapper(), new BrandMapper(), new CropMapper(), new ProductComponentsMapper(),
            new NumericRepresentationValueMapper())
        {
        }

        public CropVarietyMapper(IUniqueIdMapper uniqueIdMapper, IBrandMapper brandMapper, ICropMapper cropMapper, 
            IProductComponentsMapper productComponentsMapper, INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _brandMapper = brandMapper;
            _cropMapper = cropMapper;
            _productComponentsMapper = productComponentsMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        /// <summary>
        /// A null list yields an empty list. A null element yields a null entry in the result,
        /// because the single-item overload returns null for it.
        /// </summary>
        public List<CropVariety> Map(Catalog catalog, List<CDFCropVariety> cropVarieties)
        {
            if (cropVarieties == null)
            {
                return new List<CropVariety>();
            }

            return cropVarieties.Select(x => Map(catalog, x)).ToList();
        }

        public CropVariety Map(Catalog catalog, CDFCropVariety cdfCropVariety)
        {
            if (cdfCropVariety == null)
            {
                return null;
            }

            // The id of every catalog product is resolved and compared with the variety's id to
            // decide whether this variety was already exported.
            if (catalog.Products.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(cdfCropVariety.Id))
            {
                // Single needs exactly one product to match the id string and throws if more than
                // one matches. The as cast returns null when the matching product is not a
                // CropVariety.
                return catalog.Products.Single(x => x.Id.IsMatchingId(cdfCropVariety.Id.ToString())) as CropVariety;
            }

            // Category, form and product type are fixed for seeds. BrandId falls back to 0 when no
            // brand resolves. Density stays null without a crop. ManufacturerId is 0 when the
            // source has no reference id.
            var cropVariety = new CropVariety()
            {
                BrandId = FindAndMapBrand(catalog, cdfCropVariety.Brand) ?? 0,
                CropId = FindAndMapCrop(catalog, cdfCropVariety.Crop),
                Category = CategoryEnum.Seed,
                Density = cdfCropVariety.Crop == null ? null : _numericRepresentationValueMapper.Map(cdfCropVariety.Crop.Weight),
                Description = cdfCropVariety.Name,
                Form = ProductFormEnum.Solid,
                GeneticallyEnhanced = cdfCropVariety.IsGMO ?? false,
                ManufacturerId = cdfCropVariety.ReferenceId ?? 0,
                ProductComponents = _productComponentsMapper.Map(catalog, cdfCropVariety.ProductDetails),
                ProductType = ProductTypeEnum.SolidMaterial,
                Status = cdfCropVariety.Active ? ProductStatusEnum.Active : ProductStatusEnum.Inactive
            };

            // The framework id tag is what the lookup at the top of Map finds when the same
            // variety is mapped again.
            cropVariety.Id.UniqueIds.Add(_uniqueIdMapper.Map(cdfCropVariety.Id));
           
            // Adding to the catalog before returning makes a repeat call reuse this product rather
            // than create a duplicate.
            catalog.AddToCollection(cropVariety);

            return cropVariety;
        }
        /// <summary>
        /// Returns the crop's reference id, or 0 when the crop mapper produces nothing.
        /// </summary>
        private int FindAndMapCrop(Catalog catalog, CDFCrop cdfCrop)
        {
            var crop = _cropMapper.Map(cdfCrop, catalog);

            if (crop == null)
            {
                return 0;
            }

            return crop.Id.ReferenceId;
        }
        /// <summary>
        /// Returns null rather than 0 so the caller chooses the fallback itself.
        /// </summary>
        private int? FindAndMapBrand(Catalog catalog, Brand cdfBrand)
        {
            var brand = _brandMapper.Map(cdfBrand, catalog);

            if (brand != null)
            {
                return brand.Id.ReferenceId;
            }

            return null;
        }
    }
}
