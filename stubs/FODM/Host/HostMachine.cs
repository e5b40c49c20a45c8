// Recording stand-in for the FODM desktop host, which can't be had: a machine.
using System.Collections.Generic;
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// A machine with its containers, components and sensors.
    /// </summary>
    public class HostMachine : IfoMachine
    {
        public HostMachine()
        {
            Properties = new foProperties();
            Containers = new List<HostContainer>();
            Components = new List<HostComponent>();
            Sensors = new List<HostSensor>();
        }

        public string Key { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public IfoProperties Properties { get; private set; }
        public List<HostContainer> Containers { get; private set; }
        public List<HostComponent> Components { get; private set; }
        public List<HostSensor> Sensors { get; private set; }
    }
}
