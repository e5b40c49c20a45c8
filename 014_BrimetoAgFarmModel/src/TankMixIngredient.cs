/*
 * Holds one component product of a tank mix and its quantity.
 */
namespace Brimeto.Ag.FarmModel
{
    public class TankMixIngredient
    {
        public Product MixComponent { get; set; }
        public double Quantity { get; set; }
    }
}
