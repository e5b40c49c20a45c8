/*
 * Carrier product that passes its key to Product and adds no members.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Carrier : Product
    {
        public Carrier(string key)
            : base(key)
        {
        }
    }
}
