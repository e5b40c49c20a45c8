// Recording stand-in for the FODM desktop host, which can't be had: a machine use.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// A machine used in a region, with its time total.
    /// </summary>
    public class HostMachineUse : IfoMachineUse
    {
        public HostMachineUse(HostMachine machine)
        {
            Machine = machine;
            TimeTotals = new HostTotals();
        }

        public HostMachine Machine { get; private set; }
        public HostTotals TimeTotals { get; private set; }

        IfoTotals IfoMachineUse.TimeTotals
        {
            get { return TimeTotals; }
        }
    }
}
