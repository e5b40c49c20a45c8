/*
 * Specialises the ISO repository so that time masks, time logs and devices are created as their
 * Brimeto subclasses, which read an extra attribute, an extra child element and proprietary DDIs.
 * Sensors produced by the base class are renamed for three DDIs. Entities of the DeltaGrain and
 * DeltaArea types are reported as not replaceable.
 */
using System.IO.IsolatedStorage;
using Brimeto.Ag.FarmModel.TaskData;

namespace Brimeto.Ag.FarmModel.TaskData.Brimeto
{
    internal class BrimetoIsoRepository : IsoRepository
    {
        public override IsoTimeMask NewTimeMask()
        {
            return new BrimetoIsoTimeMask();
        }

        public override IsoTimeLog NewTimeLog()
        {
            return new BrimetoIsoTimeLog();
        }

        public override IsoDevice NewDevice()
        {
            return new BrimetoIsoDevice();
        }

        /// <summary>
        /// Only post-processes the base result; when the base returns null, it is passed through
        /// unchanged. For 0xE120 only the name is set, leaving whatever SensorType the base
        /// assigned.
        /// </summary>
        protected override Sensor CreateSensor(TaskDataVariable variable, IsoDeviceElement masterDeviceElement)
        {
            var sensor = base.CreateSensor(variable, masterDeviceElement);
            if (sensor != null)
            {
                switch (variable.DeviceProcessData.Entity.DDI)
                {
                    case 0x0054:
                        sensor.Name = "Display Yield";
                        sensor.SensorType = SensorType.DisplayYield;
                        break;
                    case 0x0057:
                        sensor.Name = "Display Capacity";
                        sensor.SensorType = SensorType.DisplayCapacity;
                        break;
                    case 0xE120:
                        sensor.Name = "Display Dry Yield";
                        break;
                }
            }
            return sensor;
        }

        public override bool IsReplaceableEntity(TaskDataEntity dataDictionaryEntity)
        {
            // Every entity type other than DeltaGrain and DeltaArea, including None, yields true.
            switch (dataDictionaryEntity.EntityType)
            {
                case EntityType.DeltaGrain:
                case EntityType.DeltaArea:
                    return false;
            }

            return true;
        }
    }
}
