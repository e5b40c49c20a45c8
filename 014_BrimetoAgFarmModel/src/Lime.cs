namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// A product record with no fields beyond those of Product.
    /// </summary>
    public class Lime : Product
    {
        public Lime(string key) : base(key) { }
    }
}
