// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a product held in a container used in a region
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A product held in a container used in a region.
    /// </summary>
    public interface IfoContainerProductUse
    {
        IfoTotals QuantityTotals { get; }
    }
}
