// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Products
{
    /// <summary>
    /// A crop nutrition ingredient.
    /// </summary>
    public class CropNutritionIngredient : Ingredient
    {
    }
}
