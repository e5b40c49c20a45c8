/*
 * Returns the catalog ingredient whose RallaRia id equals the product's id, or else creates a crop
 * nutrition ingredient for the product and adds it to the catalog.
 */
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class IngredientMapper : IIngredientMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;

        public IngredientMapper() : this(new UniqueIdMapper())
        {
        }

        public IngredientMapper(IUniqueIdMapper uniqueIdMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
        }

        public Ingredient Map(Catalog catalog, ProductDetails productDetails)
        {
            if (productDetails == null)
            {
                return null;
            }

            // Existence is checked with FindRallaRiaId, but the returned item is chosen by
            // IsMatchingId on the id's string form; Single throws if that finds none or several.
            var jdIds = catalog.Ingredients.Select(x => x.Id.FindRallaRiaId()).ToList();
            if (jdIds.Contains(productDetails.Id))
            {
                return
                    catalog.Ingredients.Single(x => x.Id.IsMatchingId(productDetails.Id.ToString()));
            }

            // The product name becomes the description and the product id becomes the unique id.
            var ingredient = new CropNutritionIngredient {Description = productDetails.Name};

            ingredient.Id.UniqueIds.Add(_uniqueIdMapper.Map(productDetails.Id));
            catalog.AddToCollection(ingredient);

            return ingredient;
        }
    }
}
