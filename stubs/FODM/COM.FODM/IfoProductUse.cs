// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a product used in a region
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A product used in a region.
    /// </summary>
    public interface IfoProductUse
    {
        IfoTotals QuantityTotals { get; }
    }
}
