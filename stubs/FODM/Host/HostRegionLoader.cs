// Recording stand-in for the FODM desktop host, which can't be had: the loader of one region.
using System.Collections.Generic;
using System.Linq;
using MapShots.COM.FODM;
using MapShots.COM.UOM;

namespace FODM.Host
{
    /// <summary>
    /// Records the uses and sites of one region. A machine use brings the machine's sensor and container
    /// uses into the region, keyed machine key + sensor or container id.
    /// </summary>
    public class HostRegionLoader : IfoRegionLoader
    {
        public HostRegionLoader(string key, string activity)
        {
            Key = key;
            Activity = activity;
            Region = new HostRegion();
            MachineUses = new List<HostMachineUse>();
            ContainerProductUses = new List<HostContainerProductUse>();
            Sites = new List<HostSite>();
        }

        public string Key { get; private set; }
        public string Activity { get; private set; }
        public HostRegion Region { get; private set; }
        public List<HostMachineUse> MachineUses { get; private set; }
        public List<HostContainerProductUse> ContainerProductUses { get; private set; }
        public List<HostSite> Sites { get; private set; }

        IfoRegion IfoRegionLoader.Region
        {
            get { return Region; }
        }

        public IfoMachineUse AddMachineUse(IfoMachine machine, object parentUse, string description, bool isPrimary)
        {
            var machineUse = MachineUses.FirstOrDefault(u => u.Machine == machine);
            if (machineUse == null)
            {
                machineUse = new HostMachineUse((HostMachine)machine);
                MachineUses.Add(machineUse);
                foreach (var sensor in machineUse.Machine.Sensors)
                    Region.SensorUses.Add(machineUse.Machine.Key + sensor.Id, new HostSensorUse(sensor));
                foreach (var container in machineUse.Machine.Containers)
                    Region.ContainerUses.Add(machineUse.Machine.Key + container.Id, new HostContainerUse(container));
            }
            return machineUse;
        }

        public IfoProductUse AddProductUse(IfoProduct product)
        {
            return new HostProductUse((HostProduct)product);
        }

        public IfoContainerProductUse LinkProductToContainer(IfoProductUse productUse, IfoContainerUse containerUse, int index)
        {
            var link = new HostContainerProductUse((HostProductUse)productUse, (HostContainerUse)containerUse);
            ContainerProductUses.Add(link);
            return link;
        }

        /// <summary>
        /// False for a position off the globe.
        /// </summary>
        public bool AddFCDSite(double longitude, double latitude, double utc, FODM_MappableStates state, bool isWorking, double heading, ImpsUOMValue timeSpent, ImpsUOMValue distance, ImpsUOMValue direction, ImpsUOMValue elevation)
        {
            if (!foFactory.IsLonLat(longitude, latitude))
                return false;

            Sites.Add(new HostSite(longitude, latitude, utc, state, isWorking, heading, timeSpent, distance, direction, elevation));
            return true;
        }

        public void Update()
        {
            var site = Sites.Last();
            foreach (var sensorUse in Region.SensorUses)
                site.SensorValues[sensorUse.Key] = sensorUse.Value.Value.Value;
        }
    }
}
