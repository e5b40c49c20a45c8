/*
 * Fuel product that passes its key to Product and adds nothing.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Fuel : Product
    {
        public Fuel(string key) : base(key) { }
    }
}
