/*
 * Pairs a Sensor with a TaskDataEntity and an IsoDeviceElement; only the sensor is fixed after
 * construction.
 */
namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataSensor
    {
        public TaskDataSensor(Sensor sensor, TaskDataEntity entity, IsoDeviceElement deviceElement)
        {
            this.Sensor = sensor;
            this.Entity = entity;
            this.DeviceElement = deviceElement;
        }

        public Sensor Sensor { get; private set; }
        
        public TaskDataEntity Entity { get; set; }
        
        public IsoDeviceElement DeviceElement { get; set; }

        /// <summary>
        /// Stays false unless a caller sets it, since the constructor never does.
        /// </summary>
        public bool IsVirtual { get; set; }
    }
}
