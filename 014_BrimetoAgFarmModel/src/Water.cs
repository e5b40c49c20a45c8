/*
 * Water is a product with no members beyond its key.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Water : Product
    {
        public Water(string key) : base(key)
        {
        }
    }
}
