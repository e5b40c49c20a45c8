// Recording stand-in for the FODM desktop host, which can't be had: a sensor.
using MapShots.COM.FODM;
using MapShots.COM.UOM;
using mpsUOMEngine;

namespace FODM.Host
{
    /// <summary>
    /// A sensor of a machine component; its default value has the sensor's units.
    /// </summary>
    public class HostSensor : IfoSensor3
    {
        public HostSensor(HostComponent component, string id, string partId, ImpsUOMValue uom)
        {
            Component = component;
            Id = id;
            PartId = partId;
            DefaultValue = new mpsUOMValue(uom.Numerator, uom.Denominator);
            SensorStates = new HostSensorStates();
        }

        public HostComponent Component { get; private set; }
        public string Id { get; private set; }
        public string PartId { get; private set; }
        public mpsUOMValue DefaultValue { get; private set; }
        public HostSensorStates SensorStates { get; private set; }

        ImpsUOMValue IfoSensor.DefaultValue
        {
            get { return DefaultValue; }
        }

        IfoSensorStates IfoSensor3.SensorStates
        {
            get { return SensorStates; }
        }
    }
}
