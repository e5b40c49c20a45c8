// Recording stand-in for the FODM desktop host, which can't be had: a product.
using MapShots.COM.FODM;
using MapShots.COM.UOM;

namespace FODM.Host
{
    /// <summary>
    /// A product or commodity with its unit.
    /// </summary>
    public class HostProduct : IfoProduct
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public ImpsUOM Uom { get; set; }
    }
}
