// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a sensor of a machine component
using MapShots.COM.UOM;

namespace MapShots.COM.FODM
{
    /// <summary>
    /// A sensor of a machine component.
    /// </summary>
    public interface IfoSensor
    {
        ImpsUOMValue DefaultValue { get; }
    }
}
