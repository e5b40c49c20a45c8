// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: one keyed entry of a property bag
namespace MapShots.COM.FODM
{
    /// <summary>
    /// One keyed entry of a property bag.
    /// </summary>
    public interface IfoProperty : IfoObject
    {
        string Key { get; }
        string Name { get; }
        string Value { get; set; }
    }
}
