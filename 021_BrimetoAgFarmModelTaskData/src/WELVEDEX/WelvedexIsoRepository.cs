/*
 * Adjusts IsoRepository for WELVEDEX data. Only an Error position status counts as invalid, and
 * DeltaGrain and DeltaArea entities are not replaceable. The mask factories return the WELVEDEX
 * time and position masks, and sensors on devices that report DDI 57612 are renamed according to
 * their own DDI.
 */
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.WELVEDEX
{
    internal class WelvedexIsoRepository : IsoRepository
    {
        public override bool IsInvalidPositionStatus(IsoPositionStatusType type)
        {
            return type == IsoPositionStatusType.Error;
        }

        public override bool IsReplaceableEntity(TaskDataEntity dataDictionaryEntity)
        {
            // Every other entity type, including None, is replaceable.
            EntityType entityType = dataDictionaryEntity.EntityType;
			return entityType != EntityType.DeltaGrain && entityType != EntityType.DeltaArea;
		}
        /// <summary>
        /// Both factories return WELVEDEX mask subclasses, which blank their fields after parsing
        /// when the task controller version is 1.6.9.
        /// </summary>
        public override IsoTimeMask NewTimeMask()
        {
            return new WelvedexIsoTimeMask();
        }
        public override IsoPositionMask NewPositionMask()
        {
            return new WelvedexIsoPositionMask();
        }
        protected override Sensor CreateSensor(TaskDataVariable variable, IsoDeviceElement masterDeviceElement)
        {
            var sensor = base.CreateSensor(variable, masterDeviceElement);
            // Renaming needs a non-null sensor from base and a device that lists DDI 57612 (Delta
            // Grain); 0x54 is 84, and sensors for any other DDI keep the base name.
            if (sensor != null)
                if (variable.DeviceElement.Device.DeviceProcessDatas.Where(o => o.DDI == 57612).Any())
                {
                    // Only the Delta Grains with yield monitoring provide yield values and should be mapped to Display Yield
                    if (variable.DeviceProcessData.Entity.DDI == 0x54)
                    {
                        sensor.Name = "Display Yield";
                        sensor.SensorType = SensorType.DisplayYield;
                    }
                    else if (variable.DeviceProcessData.Entity.DDI == 87)
                    {
                        sensor.Name = "Display Capacity";
                        sensor.SensorType = SensorType.DisplayCapacity;
                    }
                    else if (variable.DeviceProcessData.Entity.DDI == 57632)
                    {
                        // Only the name changes here; the sensor type stays as base assigned it.
                        sensor.Name = "Display Dry Yield";
                    }
                }
            return sensor;
        }
    }
}
