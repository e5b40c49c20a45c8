// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a keyed list of host objects (the summary's domains, crops, products, machines and a region's container uses)
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A keyed list of host objects (the summary's domains, crops, products, machines and a region's container uses).
    /// </summary>
    public interface IfoCollection<T>
    {
        /// <summary>Null when no item has the key.</summary>
        T this[string key] { get; }
    }
}
