/*
 * Converts framework chemicals into ADAPT CropProtectionProducts in a Catalog, reusing a catalog
 * product whose framework id matches and otherwise building a new one. Building a product draws on
 * other mappers, all working on the same catalog. BrandMapper maps the brand and adds it to the
 * catalog if it is new. The material classification mapper sets the form, and the product
 * components mapper sets the components. The new product gets the chemical's id as a unique id
 * before it is added, and later existence checks find it by that id.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class CropProtectionProductMapper : ICropProtectionProductMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductComponentsMapper _productComponentsMapper;

        public CropProtectionProductMapper()
            : this(new UniqueIdMapper(),
                new BrandMapper(),
                new MaterialClassificationMapper(),
                new ProductComponentsMapper())
        { }

        public CropProtectionProductMapper(IUniqueIdMapper uniqueIdMapper,
            IBrandMapper brandMapper,
            IMaterialClassificationMapper materialClassificationMapper,
            IProductComponentsMapper productComponentsMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _brandMapper = brandMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productComponentsMapper = productComponentsMapper;
        }

        public List<CropProtectionProduct> Map(Catalog catalog, List<Chemical> chemicals)
        {
            if (chemicals == null)
            {
                return new List<CropProtectionProduct>();
            }
            // Unlike BrandMapper's list overload, nulls are not filtered, so a null chemical gives
            // a null entry in the result.
            return chemicals.Select(x => Map(catalog, x)).ToList();
        }

        public CropProtectionProduct Map(Catalog catalog, Chemical chemical)
        {
            if (chemical == null)
                return null;

            // The check scans every catalog product, not only crop protection ones. If the
            // matching product is another type, the as cast on the next line yields null.
            if (catalog.Products.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(chemical.Id))
            {
                return catalog.Products.Single(x => x.Id.IsMatchingId(chemical.Id.ToString())) as CropProtectionProduct;
            }

            var adaptProduct = new CropProtectionProduct
            {
                BrandId = FindAndMapBrand(catalog, chemical.Brand) ?? 0,
                Category = GetCategory(chemical.ChemicalType),
                Description = chemical.Name,
                Form = _materialClassificationMapper.Map(chemical.MaterialClassification),
                ManufacturerId = chemical.ReferenceId ?? 0,
                ProductComponents = _productComponentsMapper.Map(catalog, chemical.ProductDetails),
                ProductType = ProductTypeEnum.Commercial,
                Status = chemical.Active ? ProductStatusEnum.Active : ProductStatusEnum.Inactive
            };

            var uniqueId = _uniqueIdMapper.Map(chemical.Id);
            adaptProduct.Id.UniqueIds.Add(uniqueId);

            catalog.AddToCollection(adaptProduct);
            return adaptProduct;
        }

        /// <summary>
        /// Names must match exactly, because string == is ordinal and case-sensitive. "Herbicide"
        /// gives Herbicide, while "herbicide", an unlisted name or a null type gives Unknown.
        /// </summary>
        private CategoryEnum GetCategory(ProductType chemicalType)
        {
            if (chemicalType == null)
                return CategoryEnum.Unknown;

            if (chemicalType.Name == "Additive")
                return CategoryEnum.Additive;
            if (chemicalType.Name == "Fungicide")
                return CategoryEnum.Fungicide;
            if (chemicalType.Name == "Growth Regulator")
                return CategoryEnum.GrowthRegulator;
            if (chemicalType.Name == "Herbicide")
                return CategoryEnum.Herbicide;
            if (chemicalType.Name == "Insecticide")
                return CategoryEnum.Insecticide;
            if (chemicalType.Name == "Nitrogen Stabilizer")
                return CategoryEnum.NitrogenStabilizer;
            if (chemicalType.Name == "Manure")
                return CategoryEnum.Manure;

            return CategoryEnum.Unknown;
        }

        private int? FindAndMapBrand(Catalog catalog, ObjectModel.Setup.Brand cdfBrand)
        {
            var adaptBrand = _brandMapper.Map(cdfBrand, catalog);
            if (adaptBrand == null)
            {
                return null;
            }
            return adaptBrand.Id.ReferenceId;
        }
    }
}
