/*
 * Converts a list of product details into ADAPT product components, one per entry and in the same
 * order. Each entry's ingredient is resolved through the ingredient mapper and its quantity
 * through the numeric value mapper.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ProductComponentsMapper : IProductComponentsMapper
    {
        private readonly INumericRepresentationValueMapper _numericRepresentationValueMapper;
        private readonly IIngredientMapper _ingredientMapper;

        public ProductComponentsMapper()
            : this(new NumericRepresentationValueMapper(), new IngredientMapper())
        { }

        public ProductComponentsMapper(INumericRepresentationValueMapper numericRepresentationValueMapper, IIngredientMapper ingredientMapper)
        {
            _numericRepresentationValueMapper = numericRepresentationValueMapper;
            _ingredientMapper = ingredientMapper;
        }

        /// <summary>
        /// A null list gives an empty list, not null.
        /// </summary>
        public List<ProductComponent> Map(Catalog catalog, List<ProductDetails> productDetails)
        {
            if (productDetails == null)
                return new List<ProductComponent>();

            return productDetails.Select(x => Map(catalog, x)).ToList();
        }

        /// <summary>
        /// Every component built here is marked as a product, never as a carrier.
        /// </summary>
        private ProductComponent Map(Catalog catalog, ProductDetails productDetails)
        {
            return new ProductComponent
            {
                IngredientId = FindAndMapIngredient(catalog, productDetails),
                Quantity = _numericRepresentationValueMapper.Map(productDetails.Value),
                IsCarrier = false,
                IsProduct = true
            };
        }

        /// <summary>
        /// Returns the mapped ingredient's reference id, with 0 standing for no ingredient returned
        /// by the mapper.
        /// </summary>
        private int FindAndMapIngredient(Catalog catalog, ProductDetails productDetails)
        {
            var ingredient = _ingredientMapper.Map(catalog, productDetails);

            if (ingredient != null)
                return ingredient.Id.ReferenceId;

            return 0;
        }
    }
}
