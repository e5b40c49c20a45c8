/*
 * A Speed sensor whose variable has code 12 is rebuilt as an Attenuation sensor under the same
 * key. Every other sensor, or null, passes through unchanged.
 */
namespace Brimeto.Ag.FarmModel.TaskData.IXRAREX
{
	internal class IxrarexIsoRepository : IsoRepository
	{
		protected override Sensor CreateSensor(TaskDataVariable variable, IsoDeviceElement masterDeviceElement)
		{
			Sensor sensor = base.CreateSensor(variable, masterDeviceElement);

			if (sensor != null)
			{
				if (sensor.SensorType == SensorType.Speed && variable.DeviceProcessData.Entity.DDI == 12)
				{
					sensor = Sensor.CreateSensor(sensor.Key, SensorType.Attenuation, null, null);
				}
			}

			return sensor;
		}
	}
}
