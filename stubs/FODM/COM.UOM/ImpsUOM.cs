// Stand-in for the host's unit-of-measure COM library (MapShots.COM.UOM), which can't be had: a unit of measure
namespace MapShots.COM.UOM
{
    /// <summary>
    /// A unit of measure.
    /// </summary>
    public interface ImpsUOM
    {
    }
}
