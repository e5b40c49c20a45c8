/*
 * Feed product that passes its key to Product and adds nothing.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Feed : Product
    {
        public Feed(string key) : base(key) { }
    }
}
