/*
 * Pairs a Sensor with the unit its raw values are in and a factor for scaling them, plus a
 * JDSensorType. The sensor, unit and factor are fixed at construction, while Type, Meter, Element
 * and SensorUse stay settable afterwards. Two checks classify the sensor by its SensorType.
 */
using RallaRia.EIC.Models.RCD.Log;
using RallaRia.Representation.UnitSystem;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    class JDSensor
    {
        public JDSensorType Type { get; set; }
        public IMeter Meter { get; set; }
        public IEquipmentElement Element { get; set; }
        public Sensor Sensor { get;private set; }
        public SensorUse SensorUse { get; set; }

        public UnitOfMeasure ConversionUnit { get; private set; }
        public double ConversionFactor { get; private set; }

        public JDSensor(Sensor sensor, UnitOfMeasure conversionUnit, double conversionFactor, JDSensorType type)
        {
            Sensor = sensor;
            ConversionUnit = conversionUnit;
            ConversionFactor = conversionFactor;
            Type = type;
            
        }

        public bool IsRateSensor()
        { 
            switch (Sensor.SensorType)
            {
               case SensorType.SeedRate:
               case SensorType.AppliedRate:
                  return true;
                default:
                  return false;
            }
        }

        /// <summary>
        /// Rate sensors count as product sensors, so this is true for SeedRate, AppliedRate and
        /// ProductApplied. JDSensorHelper gives ProductApplied to the mass tags 36, 40, 186 and
        /// 195.
        /// </summary>
        public bool IsProductSensor()
        {
            return IsRateSensor()
                  || Sensor.SensorType == SensorType.ProductApplied;
        }
    }

}
