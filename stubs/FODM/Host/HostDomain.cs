// Recording stand-in for the FODM desktop host, which can't be had: a domain.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// A farm or crop-zone domain.
    /// </summary>
    public class HostDomain : IfoCropZone
    {
        public string Key { get; set; }
        public string Name { get; set; }
        public FODM_DomainTypes Type { get; set; }
        public string ParentKey { get; set; }
        public string CropKey { get; set; }
    }
}
