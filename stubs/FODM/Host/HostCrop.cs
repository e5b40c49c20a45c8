// Recording stand-in for the FODM desktop host, which can't be had: a crop.
using System.Collections.Generic;
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// A crop and the keys of its commodities.
    /// </summary>
    public class HostCrop : IfoCrop
    {
        public HostCrop()
        {
            CommodityKeys = new List<string>();
        }

        public string Key { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public List<string> CommodityKeys { get; private set; }
    }
}
