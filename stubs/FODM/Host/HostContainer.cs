// Recording stand-in for the FODM desktop host, which can't be had: a machine container.
using MapShots.COM.FODM;
using MapShots.COM.UOM;

namespace FODM.Host
{
    /// <summary>
    /// A container (bin) of a machine.
    /// </summary>
    public class HostContainer : IfoContainer
    {
        public HostMachine Machine { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public ImpsUOMValue Capacity { get; set; }
    }
}
