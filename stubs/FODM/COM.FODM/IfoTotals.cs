// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the totals of a use
using MapShots.COM.UOM;

namespace MapShots.COM.FODM
{
    /// <summary>
    /// The totals of a use.
    /// </summary>
    public interface IfoTotals
    {
        ImpsUOMValue Reported { get; }
    }
}
