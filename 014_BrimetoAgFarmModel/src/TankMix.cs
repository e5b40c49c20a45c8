using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Tank Mixes are recipes of Products used in a pesticide application. 
    /// They identify components which make up the Sprayer Tank.
    /// </summary>
    public class TankMix : Product, ITankMix
    {
        /// <summary>
        /// RecipeQuantity defaults to 1, and Ingredients starts empty instead of null.
        /// </summary>
        public TankMix(string key) : base(key)

        {
            Ingredients = new List<TankMixIngredient>();
            RecipeQuantity = 1;
        }

        public TankMixFormat MixFormat { get; set; }
        public Product Carrier { get; set; }
        public double RecipeQuantity { get; set; }

        public List<TankMixIngredient> Ingredients { get; set; }
        public bool IsTemporary { get; set; }
    }
}
