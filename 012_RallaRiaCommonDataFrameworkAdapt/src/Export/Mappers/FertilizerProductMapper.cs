/*
 * Converts framework fertilizers into ADAPT fertilizer products in a catalog, returning the
 * catalog's existing product when one already carries the fertilizer's id. A new product gets its
 * brand, form and components from the injected mappers. Each of those may add its own entries to
 * the same catalog, and the product stores only the brand's reference id. The product then gets a
 * unique id from the fertilizer's Guid and is added to the catalog's product collection under its
 * runtime type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class FertilizerProductMapper : IFertilizerProductMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IBrandMapper _brandMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductComponentsMapper _productComponentsMapper;

        /// <summary>
        /// Matched with ==, so only the exact, case-sensitive name "Manure" marks a product as
        /// manure.
        /// </summary>
        private const string ManureName = "Manure";

        public FertilizerProductMapper() :
            this(new UniqueIdMapper(), new BrandMapper(), new MaterialClassificationMapper(), new ProductComponentsMapper())
        {
        }

        public FertilizerProductMapper(IUniqueIdMapper uniqueIdMapper, IBrandMapper brandMapper, IMaterialClassificationMapper materialClassificationMapper, IProductComponentsMapper productComponentsMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _brandMapper = brandMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productComponentsMapper = productComponentsMapper;
        }

        /// <summary>
        /// A null list gives an empty list, but null elements map to null entries that stay in the
        /// result.
        /// </summary>
        public List<FertilizerProduct> Map(Catalog catalog, List<Fertilizer> fertilizers)
        {
            return fertilizers != null ? fertilizers.Select(x => Map(catalog, x)).ToList() : new List<FertilizerProduct>();
        }

        public FertilizerProduct Map(Catalog catalog, Fertilizer fertilizer)
        {
            if (fertilizer == null) { return null; }

            // The matching product is cast with as, so the result is null if the catalog entry
            // with this id is not a FertilizerProduct. Single throws if zero or several entries
            // match.
            if (catalog.Products.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(fertilizer.Id))
            {
                return catalog.Products.Single(x => x.Id.IsMatchingId(fertilizer.Id.ToString())) as FertilizerProduct;
            }

            // Components are mapped only when product details exist, otherwise null. A missing
            // manufacturer reference becomes 0, and the Active flag alone picks Active or Inactive
            // status.
            var product = new FertilizerProduct
            {
                BrandId = FindAndMapBrand(fertilizer.Brand, catalog),
                Description = fertilizer.Name,
                Form = _materialClassificationMapper.Map(fertilizer.MaterialClassification),
                IsManure = fertilizer.FertilizerType != null && fertilizer.FertilizerType.Name == ManureName,
                ProductComponents = fertilizer.ProductDetails != null ? _productComponentsMapper.Map(catalog, fertilizer.ProductDetails) : null,
                ManufacturerId = fertilizer.ReferenceId ?? 0,
                ProductType = ProductTypeEnum.Fertilizer,
                Status = fertilizer.Active ? ProductStatusEnum.Active : ProductStatusEnum.Inactive
            };

            product.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(fertilizer.Id));
            catalog.AddToCollection(product, product.GetType());

            return product;
        }

        /// <summary>
        /// Returns the reference id of the brand the brand mapper gives back, or 0 when it returns
        /// null, which the product then keeps as its BrandId.
        /// </summary>
        private int FindAndMapBrand(Brand cdfBrand, Catalog catalog)
        {
            var brand = _brandMapper.Map(cdfBrand, catalog);
            if (brand == null) { return 0; }
            return brand.Id.ReferenceId;
        }
    }
}
