/*
 * Fertilizer product that passes its key to Product and adds nothing.
 */
namespace Brimeto.Ag.FarmModel
{
    public class Fertilizer : Product
    {
        public Fertilizer(string key) : base(key) { }
    }
}
