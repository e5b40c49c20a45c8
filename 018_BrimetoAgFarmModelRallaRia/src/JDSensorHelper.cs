/*
 * Builds JDSensor wrappers around Sensor objects in one of two ways: from a log-field
 * representation's domain tag, or from a JDSensorType for values not read from such a field. Both
 * ways go through GetOrCreateSensor, which caches sensors in one static dictionary by key, so
 * repeated requests return the same Sensor until ResetSensors clears the cache. The key is the
 * representation's DomainId or the enum name. Each case picks a sensor type, the unit raw values
 * are in and, for force only, a scaling factor. Unhandled tags or types give null.
 */
using System.Collections.Generic;
using RallaRia.EIC.Models.RCD.Log;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    static class JDSensorHelper
    {
        /// <summary>
        /// Static and shared by both CreateSensor overloads. Entries stay for the life of the
        /// process unless ResetSensors is called.
        /// </summary>
        static Dictionary<string, Sensor> _sensors = new Dictionary<string, Sensor>();

        /// <summary>
        /// Reset the sensor collection
        /// </summary>
        public static void ResetSensors()
        {
            _sensors.Clear();
        }

        /// <summary>
        /// Create a non-standard ADAPT sensor.
        /// </summary>
        public static Sensor GetOrCreateSensor(string key, SensorType sensorType,
           Units? units = null, string name = null)
        {
            Sensor sensor = null;
            // On a cache hit the stored sensor is returned unchanged. The sensorType, units and
            // name of later calls are ignored, so the first request for a key fixes them all.
            if (!_sensors.TryGetValue(key, out sensor))
            {
                sensor = Sensor.CreateSensor(key.ToString(), sensorType, units, name);
                // A null result is not cached, so the next request for the same key calls
                // Sensor.CreateSensor again.
                if (sensor != null)
                {
                   _sensors.Add(key, sensor);
                }
            }
            return sensor;
        }

        /// <summary>
        /// Create an ADAPT Sensor from log field representation properties
        /// found in JD-DispatchID.Processedata.Sensors.xsd
        /// </summary>
        /// <param name="representation">Representation</param>
        /// <param name="name">Name of the sensor</param>
        /// <returns></returns>
        public static JDSensor CreateSensor(Representation representation, string name = null)
        {
            // DomainTag selects the case, while DomainId is the cache key. Two representations
            // with the same DomainId therefore share one Sensor even if their tags differ.
            var domainTag = representation.DomainTag;
            var domainID = representation.DomainId;
            Sensor adaptSensor = null;
            UnitOfMeasure conversionUnit = null;
            // Stays 1.0 for every case except force.
            double conversionFactor = 1.0;
            switch (domainTag)
            {
                // ApplicationRateLiquid = 48
                // AppliedRateLiquid = 49
                case 48:
                case 49:
                    name = "Liquid Rate";
                    adaptSensor = GetOrCreateSensor(domainID, SensorType.AppliedRate, Units.L_m2, name);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Liters_m2];
                    break;

                // AppliedRateSolid = 44
                // ApplicationRateSolid = 45
                case 44:
                case 45:
                    name = "Solid Rate";
                    adaptSensor = GetOrCreateSensor(domainID, SensorType.AppliedRate, Units.Kg_m2, name);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Kilograms_m2];
                    break;

                // Tags 54 and 55 are handled like the solid rate tags, as applied rate in
                // kilograms per square meter, but under the name "Rate".
                case 54:
                case 55:
                    name = "Rate";
                    adaptSensor = GetOrCreateSensor(domainID, SensorType.AppliedRate, Units.Kg_m2, name);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Kilograms_m2];
                    break;

                // SeedRate = 58
                // SeedRateApplied = 59
                case 58:
                case 59:
                    name = "Seed Rate";
                    adaptSensor = GetOrCreateSensor(domainID, SensorType.SeedRate, Units.Seed_m2, name);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Seeds_m2];
                    break;

                // Force = 287
                case 287:
                    // Unlike the rate cases, force and the cases below keep whatever name the
                    // caller passed, which may be null.
                    adaptSensor = GetOrCreateSensor(domainID, SensorType.NetAppliedForce, null, name);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Newtons];
                    conversionFactor = 0.101971621; // ADAPT Draft is in Kilograms N to Kg
                    break;

                // ArticleWeight = 6
                case 6:
                    adaptSensor = GetOrCreateSensor(domainID, SensorType.GrainMoisture, null, name);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Percent];
                    break;

                // FertilizerMass = 36
                // ManureMass = 40
                // HarvestMass = 186
                // Dry Mass = 195		
                case 36:
                case 40:
                case 186:
                case 195:
                    // Do not set name so it gets the name of the enumeration representation DomainID
                    adaptSensor = GetOrCreateSensor(domainID, SensorType.ProductApplied, null, name);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Kilograms];
                    break;

                // Speed = 81 Velocity
                case 81:
                    adaptSensor = GetOrCreateSensor(domainID, SensorType.Speed, null, name);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Meters_second];
                    break;

                // ProductVolumetricFlow = 99
                case 99:
                    adaptSensor = GetOrCreateSensor(domainID, SensorType.LiquidFlow, null, name);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Liters_second];
                    break;

                // Work State = 129
                case 129:
                    // Work state creates no sensor, so the method returns null for it, as it does
                    // for any tag not listed.
                    break; 
            }

            JDSensor sensor = null;
            if (adaptSensor != null)
            {
                sensor = new JDSensor(adaptSensor, conversionUnit, conversionFactor,JDSensorType.Sensor);
            }

            return sensor;
        }

        /// <summary>
        /// Create an ADAPT Sensor for a sensor type that is not read
        /// from a log field representation
        /// </summary>
        /// <param name="type">Sensor type</param>
        /// <returns></returns>
        public static JDSensor CreateSensor(JDSensorType type)
        {
            Sensor adaptSensor = null;
            UnitOfMeasure conversionUnit = null;
            double conversionFactor = 1.0;
            switch (type)
            {
                case JDSensorType.Heading:
                    adaptSensor = GetOrCreateSensor(JDSensorType.Heading.ToString(), SensorType.Heading, null, null);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Degrees];
                    break;

                case JDSensorType.Elevation:
                    adaptSensor = GetOrCreateSensor(JDSensorType.Elevation.ToString(), SensorType.Elevation, null, null);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Meters];
                    break;

                case JDSensorType.Distance:
                    adaptSensor = GetOrCreateSensor(JDSensorType.Distance.ToString(), SensorType.Distance, null, null);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Meters];
                    break;

                case JDSensorType.Duration:
                    adaptSensor = GetOrCreateSensor(JDSensorType.Duration.ToString(), SensorType.Duration, null, null);
                    conversionUnit = UnitSystemManager.Instance.UnitOfMeasures[JDUnits.Seconds];
                    break;

                // Engaged and Width get no conversion unit, so their ConversionUnit is null and
                // their factor stays 1.0.
                case JDSensorType.Engaged:
                    adaptSensor = GetOrCreateSensor(JDSensorType.Engaged.ToString(), SensorType.Engaged);
                    break;

                case JDSensorType.Width:
                    adaptSensor = GetOrCreateSensor(JDSensorType.Width.ToString(), SensorType.Width);
                    break;
            }

            JDSensor sensor = null;
            if (adaptSensor != null)
            {
                // Here Type is the requested type, while the representation overload always uses
                // JDSensorType.Sensor. SensorUse is created only on this path.
                sensor = new JDSensor(adaptSensor, conversionUnit, conversionFactor, type)
                {
                   SensorUse = new SensorUse { Sensor = adaptSensor }
                };

            }

            return sensor;
        }
    }
}
