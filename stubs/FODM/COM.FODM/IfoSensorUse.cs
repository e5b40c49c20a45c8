// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the current value of one sensor in a region
using MapShots.COM.UOM;

namespace MapShots.COM.FODM
{
    /// <summary>
    /// The current value of one sensor in a region.
    /// </summary>
    public interface IfoSensorUse
    {
        ImpsUOMValue Value { get; }
    }
}
