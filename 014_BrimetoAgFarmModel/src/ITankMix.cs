/*
 * Describes a tank mix: its form, mix format, carrier product, recipe quantity and ingredients.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public interface ITankMix
    {
        ProductForm Form { get; set; }
        TankMixFormat MixFormat { get; set; }
        Product Carrier { get; set; }
        double RecipeQuantity { get; set; }
        List<TankMixIngredient> Ingredients { get; set; }
    }
}
