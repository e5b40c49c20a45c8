// Recording stand-in for the FODM desktop host, which can't be had: a region.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// A region's name, time extent, uses and user properties.
    /// </summary>
    public class HostRegion : IfoRegion
    {
        public HostRegion()
        {
            Extent = new HostExtent();
            ContainerUses = new HostCollection<IfoContainerUse>();
            SensorUses = new HostSensorUses();
            UserProperties = new foProperties();
        }

        public string Name { get; set; }
        public HostExtent Extent { get; private set; }
        public HostCollection<IfoContainerUse> ContainerUses { get; private set; }
        public HostSensorUses SensorUses { get; private set; }
        public IfoProperties UserProperties { get; private set; }

        IfoExtent IfoRegion.Extent { get { return Extent; } }
        IfoCollection<IfoContainerUse> IfoRegion.ContainerUses { get { return ContainerUses; } }
        IfoSensorUses IfoRegion.SensorUses { get { return SensorUses; } }
    }
}
