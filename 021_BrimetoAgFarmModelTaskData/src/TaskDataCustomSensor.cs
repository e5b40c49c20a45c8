/*
 * Pairs a custom sensor type with its Sensor, plus a settable SensorUse and value builder.
 * CustomSensorKeyAttribute tags enum fields with a string key, which GetKey in TaskDataExtensions
 * reads back through reflection.
 */
using System;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class CustomSensorKeyAttribute : Attribute
    {
        internal CustomSensorKeyAttribute(string key)
        {
            this.Key = key;
        }

        public string Key { get; private set; }
    }

    internal class TaskDataCustomSensor
    {
        public TaskDataCustomSensor(CustomSensorType type, Sensor sensor)
        {
            Type = type;
            Sensor = sensor;
        }

        public CustomSensorType Type { get; private set; }

        public Sensor Sensor { get; private set; }
        public SensorUse SensorUse { get; set; }
        public SensorUseValueBuilder SensorUseValue { get; set; }
    }
}
