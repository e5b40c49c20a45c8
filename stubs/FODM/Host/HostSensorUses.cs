// Recording stand-in for the FODM desktop host, which can't be had: the sensor uses of a region.
using System.Collections;
using System.Collections.Generic;
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// Sensor uses in the order they came, by key; null for a key not there.
    /// </summary>
    public class HostSensorUses : IfoSensorUses, IEnumerable<KeyValuePair<string, HostSensorUse>>
    {
        private List<KeyValuePair<string, HostSensorUse>> _items = new List<KeyValuePair<string, HostSensorUse>>();
        private Dictionary<string, HostSensorUse> _byKey = new Dictionary<string, HostSensorUse>();

        public IfoSensorUse this[string key]
        {
            get
            {
                HostSensorUse sensorUse;
                return _byKey.TryGetValue(key, out sensorUse) ? sensorUse : null;
            }
        }

        public void Add(string key, HostSensorUse sensorUse)
        {
            _byKey[key] = sensorUse;
            _items.Add(new KeyValuePair<string, HostSensorUse>(key, sensorUse));
        }

        public IEnumerator<KeyValuePair<string, HostSensorUse>> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }
}
