// Recording stand-in for the FODM desktop host, which can't be had: a machine component.
using MapShots.COM.FODM;
using MapShots.COM.UOM;

namespace FODM.Host
{
    /// <summary>
    /// A component of a machine.
    /// </summary>
    public class HostComponent : IfoComponent
    {
        public HostMachine Machine { get; set; }
        public string Id { get; set; }
        public string Name { get; set; }
        public ImpsUOM Uom { get; set; }
    }
}
