/*
 * A product use that also carries tank-mix details: form, mix format, recipe quantity, carrier and
 * ingredients.
 */
namespace Brimeto.Ag.FarmModel
{
    public class TankMixProductUse : ProductUse, ITankMix
    {
        public TankMixProductUse()
        {
            // Creates only an empty ingredient list, and every other property keeps its default.
            Ingredients = new System.Collections.Generic.List<TankMixIngredient>();
        }

        /// <summary>
        /// Copies the mix's settings at creation and gives this use its own ingredient list. Later
        /// list changes on either side do not affect the other, though the ingredient objects
        /// themselves are shared.
        /// </summary>
        public TankMixProductUse(TankMix tankMix)
        {
            Product = tankMix;
            Form = tankMix.Form;
            MixFormat = tankMix.MixFormat;
            RecipeQuantity = tankMix.RecipeQuantity;
            Carrier = tankMix.Carrier;
            Ingredients = new System.Collections.Generic.List<TankMixIngredient>(tankMix.Ingredients);
        }

        public ProductForm Form { get; set; }
        public TankMixFormat MixFormat { get; set; }
        public double RecipeQuantity { get; set; }
        public Product Carrier { get; set; }
        public System.Collections.Generic.List<TankMixIngredient> Ingredients { get; set; }
    }
}
