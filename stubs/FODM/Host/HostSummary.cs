// Recording stand-in for the FODM desktop host, which can't be had: the summary a driver fills.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// The domains, crops, products and machines added, by key.
    /// </summary>
    public class HostSummary : IfoSummary
    {
        public HostSummary()
        {
            Domains = new HostCollection<IfoDomain>();
            Crops = new HostCollection<IfoCrop>();
            Products = new HostCollection<IfoProduct>();
            Machines = new HostCollection<IfoMachine>();
        }

        public HostCollection<IfoDomain> Domains { get; private set; }
        public HostCollection<IfoCrop> Crops { get; private set; }
        public HostCollection<IfoProduct> Products { get; private set; }
        public HostCollection<IfoMachine> Machines { get; private set; }

        IfoCollection<IfoDomain> IfoSummary.Domains { get { return Domains; } }
        IfoCollection<IfoCrop> IfoSummary.Crops { get { return Crops; } }
        IfoCollection<IfoProduct> IfoSummary.Products { get { return Products; } }
        IfoCollection<IfoMachine> IfoSummary.Machines { get { return Machines; } }
    }
}
