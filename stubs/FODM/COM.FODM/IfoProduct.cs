// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a product or commodity
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A product or commodity.
    /// </summary>
    public interface IfoProduct
    {
        string Key { get; }
    }
}
