// Recording stand-in for the FODM desktop host, which can't be had: a sensor use.
using MapShots.COM.FODM;
using MapShots.COM.UOM;
using mpsUOMEngine;

namespace FODM.Host
{
    /// <summary>
    /// The current value of a sensor in a region, starting at the sensor's default value.
    /// </summary>
    public class HostSensorUse : IfoSensorUse
    {
        public HostSensorUse(HostSensor sensor)
        {
            Sensor = sensor;
            Value = mpsUOMValue.Copy(sensor.DefaultValue);
        }

        public HostSensor Sensor { get; private set; }
        public mpsUOMValue Value { get; private set; }

        ImpsUOMValue IfoSensorUse.Value
        {
            get { return Value; }
        }
    }
}
