// Recording stand-in for the FODM desktop host, which can't be had: the named states of a sensor.
using System.Collections.Generic;
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// The value of each named state, by key.
    /// </summary>
    public class HostSensorStates : IfoSensorStates
    {
        public HostSensorStates()
        {
            Values = new Dictionary<string, double>();
        }

        public Dictionary<string, double> Values { get; private set; }

        public void Create(string key, string name, int state, double value)
        {
            Values[key] = value;
        }
    }
}
