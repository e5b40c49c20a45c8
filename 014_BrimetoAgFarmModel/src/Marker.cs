namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// A keyed marker that may stay latched across samples.
    /// </summary>
    public class Marker : BaseObject
    {
        public Marker(string key) : base(key) 
        {
        }

        public bool IsLatched { get; set; }
    }
}
