// Recording stand-in for the FODM desktop host, which can't be had: a product use.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// A product used in a region, with its quantity total.
    /// </summary>
    public class HostProductUse : IfoProductUse
    {
        public HostProductUse(HostProduct product)
        {
            Product = product;
            QuantityTotals = new HostTotals();
        }

        public HostProduct Product { get; private set; }
        public HostTotals QuantityTotals { get; private set; }

        IfoTotals IfoProductUse.QuantityTotals
        {
            get { return QuantityTotals; }
        }
    }
}
