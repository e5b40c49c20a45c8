// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a property bag, enumerable as IfoObject entries
using System.Collections;

namespace MapShots.COM.FODM
{
    /// <summary>
    /// A property bag, enumerable as IfoObject entries.
    /// </summary>
    public interface IfoProperties : IEnumerable
    {
        /// <summary>Null when no entry has the key.</summary>
        IfoProperty this[string key] { get; }
        IfoProperty Create(string key, string name, string value);
    }
}
