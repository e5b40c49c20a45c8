/*
 * Converts product mixes into catalog ProductMix objects and adds them to the catalog. Before
 * building a mix it checks whether the catalog already holds a product with the same id. If it
 * does, that product is reused, so mapping the same mix twice does not create a duplicate. Form,
 * components, total quantity and the unique id come from the injected mappers. The component
 * mapper gets the catalog so the components can be resolved against it.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using Guid=System.Guid;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ProductMixMapper : IProductMixMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IMaterialClassificationMapper _materialClassificationMapper;
        private readonly IProductMixComponentMapper _productMixComponentMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public ProductMixMapper()
            : this(new UniqueIdMapper(), new MaterialClassificationMapper(), new ProductMixComponentMapper(), 
            new NumericRepresentationValueMapper())
        {
        }

        public ProductMixMapper(IUniqueIdMapper uniqueIdMapper, IMaterialClassificationMapper materialClassificationMapper,
            IProductMixComponentMapper productMixComponentMapper, INumericRepresentationValueMapper numericRepresentationValueMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _materialClassificationMapper = materialClassificationMapper;
            _productMixComponentMapper = productMixComponentMapper;
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
        }

        /// <summary>
        /// A null list gives null. Each item is mapped against the same catalog, so earlier items
        /// are already in the catalog when later items are looked up.
        /// </summary>
        public List<ProductMix> Map(Catalog catalog, List<ObjectModel.Setup.ProductMix> productMixes)
        {
            if (productMixes == null)
            {
                return null;
            }

            return productMixes.Select(x => Map(catalog, x)).ToList();
        }

        public ProductMix Map(Catalog catalog, ObjectModel.Setup.ProductMix productMix)
        {
            if (productMix == null)
            {
                return null;
            }

            // Reuse check: the id of every catalog product is compared with productMix.Id. When
            // there is a match, Single throws if no product, or more than one, passes
            // IsMatchingId. A matched product that is not a ProductMix comes back as null.
            if (catalog.Products.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(productMix.Id))
            {
                return catalog.Products.Single(x => x.Id.IsMatchingId(productMix.Id.ToString())) as ProductMix;
            }

            // IsLocked null counts as locked. So true or null gives IsTemporary false, and only
            // false gives true.
            var adaptProductMix = new ProductMix
            {
                Description = productMix.Name,
                Form = _materialClassificationMapper.Map(productMix.MaterialClassification),
                ProductComponents = _productMixComponentMapper.Map(catalog, productMix.Components, productMix.Carrier),
                ProductType = ProductTypeEnum.Mix,
                Status = productMix.Active ? ProductStatusEnum.Active : ProductStatusEnum.Inactive,
                TotalQuantity = _numericRepresentationValueMapper.Map(productMix.SolutionRate),
                IsTemporary = !(productMix.IsLocked ?? true)
            };

            adaptProductMix.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(productMix.Id));

            // The new mix is added to the catalog, so the reuse check at the top finds it next
            // time.
            catalog.AddToCollection(adaptProductMix);

            return adaptProductMix;
        }
    }
}
