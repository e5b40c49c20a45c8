/*
 * Converts the parts of a product mix into ADAPT product components and appends the carrier last
 * with its carrier flag set. Each component's ingredient id comes from mapping the part's chemical
 * or fertilizer product into the catalog, and its quantity from the part's solution rate. A
 * chemical used as the carrier also has its mapped product's category changed to Carrier.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ProductMixComponentMapper : IProductMixComponentMapper
    {
        private readonly ICropProtectionProductMapper _cropProtectionProductMapper;
        private readonly IFertilizerProductMapper _fertilizerProductProductMapper;
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;

        public ProductMixComponentMapper()
            : this(new NumericRepresentationValueMapper(), new CropProtectionProductMapper(), new FertilizerProductMapper())
        { }

        public ProductMixComponentMapper(INumericRepresentationValueMapper numericRepresentationValueMapper, 
            ICropProtectionProductMapper cropProtectionProductMapper,
            IFertilizerProductMapper fertilizerProductProductMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _cropProtectionProductMapper = cropProtectionProductMapper;
            _fertilizerProductProductMapper = fertilizerProductProductMapper;
        }

        /// <summary>
        /// Unlike the other list mappers here, a null list returns null. Null entries are skipped
        /// and a non-null carrier is added after them, so two parts plus a carrier give three
        /// components with the carrier at index 2.
        /// </summary>
        public List<ProductComponent> Map(Catalog catalog, List<ProductMixComponent> productMixComponents, ProductMixComponent carrier)
        {
            if (productMixComponents == null)
                return null;

            var productComponents = productMixComponents.Where(x => x != null).Select(x => Map(catalog, x)).ToList();

            if (carrier != null)
                productComponents.Add(Map(catalog, carrier, true));

            return productComponents;
        }

        /// <summary>
        /// isCarrier defaults to false, so only the carrier call sets the flag and triggers the
        /// category change below.
        /// </summary>
        private ProductComponent Map(Catalog catalog, ProductMixComponent productMixComponent, bool isCarrier = false)
        {
            return new ProductComponent
            {
                IngredientId = FindAndMapProduct(catalog, productMixComponent, isCarrier),
                IsCarrier = isCarrier,
                IsProduct = true,
                Quantity = _numericRepresentationValueMapper.Map(productMixComponent.SolutionRate)
            };
        }

        /// <summary>
        /// Tries the chemical mapper first and the fertilizer mapper second. If the chemical mapper
        /// returns null, the fertilizer check still runs, and 0 is returned when neither yields a
        /// product.
        /// </summary>
        private int FindAndMapProduct(Catalog catalog, ProductMixComponent productMixComponent, bool isCarrier)
        {
            if (productMixComponent.Product as Chemical != null)
            {
                var product = _cropProtectionProductMapper.Map(catalog, productMixComponent.Product as Chemical);

                if (product != null)
                {
                    // Only the chemical branch applies the carrier category, changing the returned
                    // product object in place; a fertilizer carrier keeps its category.
                    if (isCarrier)
                        product.Category = CategoryEnum.Carrier;

                    return product.Id.ReferenceId;
                }
            }

            if (productMixComponent.Product as Fertilizer != null)
            {
                var fertilizerProduct = _fertilizerProductProductMapper.Map(catalog, productMixComponent.Product as Fertilizer);

                if (fertilizerProduct != null)
                    return fertilizerProduct.Id.ReferenceId;
            }

            return 0;
        }
    }
}
