// Recording stand-in for the FODM desktop host, which can't be had: a container use.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// A container used in a region.
    /// </summary>
    public class HostContainerUse : IfoContainerUse
    {
        public HostContainerUse(HostContainer container)
        {
            Container = container;
        }

        public HostContainer Container { get; private set; }
    }
}
