// Recording stand-in for the FODM desktop host, which can't be had: the totals of a use.
using MapShots.COM.FODM;
using MapShots.COM.UOM;
using mpsUOMEngine;

namespace FODM.Host
{
    /// <summary>
    /// The reported total of a use.
    /// </summary>
    public class HostTotals : IfoTotals
    {
        public HostTotals()
        {
            Reported = new mpsUOMValue(MPS_UOM_Units.MPS_UOM_Units_None, MPS_UOM_Units.MPS_UOM_Units_None);
        }

        public mpsUOMValue Reported { get; private set; }

        ImpsUOMValue IfoTotals.Reported
        {
            get { return Reported; }
        }
    }
}
