// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: one region (an activity on a crop zone)
namespace MapShots.COM.FODM
{
    /// <summary>
    /// One region (an activity on a crop zone).
    /// </summary>
    public interface IfoRegion
    {
        string Name { set; }
        IfoExtent Extent { get; }
        IfoCollection<IfoContainerUse> ContainerUses { get; }
        IfoSensorUses SensorUses { get; }
        IfoProperties UserProperties { get; }
    }
}
