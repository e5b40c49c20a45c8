// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the sensor uses of a region, keyed machine key + sensor id
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The sensor uses of a region, keyed machine key + sensor id.
    /// </summary>
    public interface IfoSensorUses
    {
        IfoSensorUse this[string key] { get; }
    }
}
