// Recording stand-in for the FODM desktop host, which can't be had: a product held in a container use.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// A product put in a container of a region, with its quantity total.
    /// </summary>
    public class HostContainerProductUse : IfoContainerProductUse
    {
        public HostContainerProductUse(HostProductUse productUse, HostContainerUse containerUse)
        {
            ProductUse = productUse;
            ContainerUse = containerUse;
            QuantityTotals = new HostTotals();
        }

        public HostProductUse ProductUse { get; private set; }
        public HostContainerUse ContainerUse { get; private set; }
        public HostTotals QuantityTotals { get; private set; }

        IfoTotals IfoContainerProductUse.QuantityTotals
        {
            get { return QuantityTotals; }
        }
    }
}
