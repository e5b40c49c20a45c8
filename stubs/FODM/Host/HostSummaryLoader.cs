// Recording stand-in for the FODM desktop host, which can't be had: the summary loader a driver reads into.
using System.Linq;
using MapShots.COM.FODM;
using MapShots.COM.UOM;

namespace FODM.Host
{
    /// <summary>
    /// Records the device properties, summary objects and regions a driver hands in.
    /// </summary>
    public class HostSummaryLoader : IfoSummaryLoader3
    {
        public HostSummaryLoader()
        {
            Summary = new HostSummary();
            DeviceProperties = new foProperties();
            Regions = new HostCollection<HostRegionLoader>();
        }

        public HostSummary Summary { get; private set; }
        public foProperties DeviceProperties { get; private set; }
        public HostCollection<HostRegionLoader> Regions { get; private set; }

        IfoSummary IfoSummaryLoader3.Summary
        {
            get { return Summary; }
        }

        public void UpdateDeviceProperty(string key, string value)
        {
            DeviceProperties.Create(key, key, value);
        }

        public IfoDomain AddDomainEx(string key, string name, FODM_DomainTypes type, string parentKey, string description, string externalKey)
        {
            return Summary.Domains.Add(key, new HostDomain { Key = key, Name = name, Type = type, ParentKey = parentKey });
        }

        public IfoCrop AddCrop(string key, string name, string description)
        {
            return Summary.Crops.Add(key, new HostCrop { Key = key, Name = name, Description = description });
        }

        public IfoProduct AddProduct(string key, string name, string description, ImpsUOM uom)
        {
            return Summary.Products.Add(key, new HostProduct { Key = key, Name = name, Description = description, Uom = uom });
        }

        public void AddCommodityToCrop(string cropKey, string productKey)
        {
            var crop = (HostCrop)Summary.Crops[cropKey];
            if (!crop.CommodityKeys.Contains(productKey))
                crop.CommodityKeys.Add(productKey);
        }

        public IfoMachine AddMachine(string key, string name, string description, bool isImplement)
        {
            return Summary.Machines.Add(key, new HostMachine { Key = key, Name = name, Description = description });
        }

        public IfoContainer AddContainer(IfoMachine machine, string id, string name, string description, ImpsUOMValue capacity)
        {
            var container = new HostContainer { Machine = (HostMachine)machine, Id = id, Name = name, Capacity = capacity };
            container.Machine.Containers.Add(container);
            return container;
        }

        public IfoComponent AddComponent(IfoMachine machine, string id, string name, string description, ImpsUOM uom, double offsetX, double offsetY, double offsetZ, double width, FODM_SourceModes widthMode, FODM_SourceModes offsetMode)
        {
            var component = new HostComponent { Machine = (HostMachine)machine, Id = id, Name = name, Uom = uom };
            component.Machine.Components.Add(component);
            return component;
        }

        public IfoSensor AddSensor(IfoComponent parent, string id, string name, string description, string partId, ImpsUOMValue uom, bool isRate, bool isMappable, object calibration, IfoContainer container)
        {
            var component = (HostComponent)parent;
            var sensor = new HostSensor(component, id, partId, uom);
            component.Machine.Sensors.Add(sensor);
            return sensor;
        }

        /// <summary>
        /// The region with this key, made the first time it is asked for.
        /// </summary>
        public IfoRegionLoader GetRegion(string key, int index, IfoCropZone cropZone, string activity)
        {
            return Regions[key] ?? Regions.Add(key, new HostRegionLoader(key, activity));
        }

        /// <summary>
        /// All sites of all regions.
        /// </summary>
        public int SiteCount
        {
            get { return Regions.Sum(r => r.Sites.Count); }
        }
    }
}
