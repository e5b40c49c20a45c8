// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: third version of the summary loader, the one drivers fill
using MapShots.COM.UOM;

namespace MapShots.COM.FODM
{
    /// <summary>
    /// Third version of the summary loader, the one drivers fill.
    /// </summary>
    public interface IfoSummaryLoader3 : IfoSummaryLoader
    {
        IfoSummary Summary { get; }
        void UpdateDeviceProperty(string key, string value);
        IfoDomain AddDomainEx(string key, string name, FODM_DomainTypes type, string parentKey, string description, string externalKey);
        IfoCrop AddCrop(string key, string name, string description);
        IfoProduct AddProduct(string key, string name, string description, ImpsUOM uom);
        void AddCommodityToCrop(string cropKey, string productKey);
        IfoMachine AddMachine(string key, string name, string description, bool isImplement);
        IfoContainer AddContainer(IfoMachine machine, string id, string name, string description, ImpsUOMValue capacity);
        IfoComponent AddComponent(IfoMachine machine, string id, string name, string description, ImpsUOM uom, double offsetX, double offsetY, double offsetZ, double width, FODM_SourceModes widthMode, FODM_SourceModes offsetMode);
        IfoSensor AddSensor(IfoComponent parent, string id, string name, string description, string partId, ImpsUOMValue uom, bool isRate, bool isMappable, object calibration, IfoContainer container);
        IfoRegionLoader GetRegion(string key, int index, IfoCropZone cropZone, string activity);
    }
}
