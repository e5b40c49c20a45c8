/*
 * Supplies the vendor-specific data dictionary entries for this device type.
 * CreateProprietaryEntity takes a 16-bit DDI and returns a new TaskDataEntity describing it, or
 * null when the DDI is not one of the listed codes. Each entry fixes a display name, two numeric
 * factors, a unit, a sensor type, an entity type and a lower and upper bound.
 * BrimetoIsoRepository.IsReplaceableEntity inspects the entity type chosen here. That repository
 * also matches DDI 0xE120 again when it builds sensors.
 */
using System;

namespace Brimeto.Ag.FarmModel.TaskData.Brimeto
{
    internal class BrimetoIsoDevice : IsoDevice
    {
        /// <summary>
        /// A new entity is constructed on every call, so two lookups of the same DDI give two
        /// distinct objects and callers never share an instance through this method.
        /// </summary>
        protected override TaskDataEntity CreateProprietaryEntity(UInt16 ddi)
        {
            // Each case passes its own case value back as the entity's DDI, so the returned entity
            // always reports the code it was looked up by.
            switch (ddi)
            {
                case 0xE100:
                    // Every entry except Delta Grain and Delta Area passes long.MinValue and
                    // long.MaxValue as its bounds, covering the full long range. Where no specific
                    // sensor type applies, SensorType.UNKNOWN is used.
                    return new TaskDataEntity(0xE100, "Crop Temperature", 0.001, 0, Units.C, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE101:
                    // The factor is written as 1.0/1000 rather than the literal 0.001 used
                    // elsewhere. Floating-point division yields that same double value, so it
                    // matches Yield Sensor Zero Point, which has the same unit.
                    return new TaskDataEntity(0xE101, "Yield Sensor", 1.0/1000, 0, Units.g_Kg, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE102:
                    // Engine Speed, Cylinder Speed, Fan Speed and Elevator RPM all share the
                    // factor 0.06 and Units.rpm. Changing one of them alone would make these
                    // entries disagree.
                    return new TaskDataEntity(0xE102, "Engine Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE103:
                    // Engine Temperature is the only Celsius entry given a specific sensor type,
                    // CoolantTemperature. Crop Temperature and Hyd Oil Temperature stay UNKNOWN.
                    return new TaskDataEntity(0xE103, "Engine Temperature", 0.001, 0, Units.C, SensorType.CoolantTemperature, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE104:
                    return new TaskDataEntity(0xE104, "Fuel Usage", 0.000001, 0, Units.L_s, SensorType.FuelUsage, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE105:
                    return new TaskDataEntity(0xE105, "Engine Load", 0.0001, 0, Units.Per, SensorType.EngineLoad, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE107:
                    return new TaskDataEntity(0xE107, "Cylinder Speed", 0.06, 0, Units.rpm, SensorType.CylinderSpeed, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE108:
                    return new TaskDataEntity(0xE108, "Concave Clearance", 0.000001, 0, Units.m, SensorType.ConcaveClearance, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE109:
                    return new TaskDataEntity(0xE109, "Fan Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE10A:
                    // Sieve Setting, Chaffer Setting and Fan Opening share the factor 0.1 and
                    // carry no unit (Units.UNKNOWN).
                    return new TaskDataEntity(0xE10A, "Sieve Setting", 0.1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE10B:
                    return new TaskDataEntity(0xE10B, "Chaffer Setting", 0.1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE10C:
                    // Delta Grain and Delta Area are the only entries with finite bounds: 0 to
                    // 100000000 and 0 to 1000000 respectively. Their DeltaGrain and DeltaArea
                    // entity types are exactly the ones BrimetoIsoRepository reports as not
                    // replaceable.
                    return new TaskDataEntity(0xE10C, "Delta Grain", 0.000001, 0, Units.Kg, SensorType.Mass, EntityType.DeltaGrain, 0, 100000000);

                case 0xE10D:
                    return new TaskDataEntity(0xE10D, "Delta Area", 0.0001, 0, Units.m2, SensorType.UNKNOWN, EntityType.DeltaArea, 0, 1000000);

                case 0xE10E:
                    // Operating Status is the only entry with EntityType.None, so it is classed
                    // neither as a sensor nor as any special entity type.
                    return new TaskDataEntity(0xE10E, "Operating Status", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, long.MinValue, long.MaxValue);

                case 0xE10F:
                    return new TaskDataEntity(0xE10F, "Calibration Constant", 0.001, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE110:
                    // Yield Delay, Lead Time and Lag Time each get a dedicated entity type.
                    // Logging Off Delay, with the same seconds unit and factor, stays a plain
                    // Sensor.
                    return new TaskDataEntity(0xE110, "Yield Delay", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.YieldDelay, long.MinValue, long.MaxValue);

                case 0xE111:
                    return new TaskDataEntity(0xE111, "Lead Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.LeadTime, long.MinValue, long.MaxValue);

                case 0xE112:
                    return new TaskDataEntity(0xE112, "Lag Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.LagTime, long.MinValue, long.MaxValue);

                case 0xE113:
                    return new TaskDataEntity(0xE113, "Logging Off Delay", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE114:
                    return new TaskDataEntity(0xE114, "Task Avg. Dry Grain", 0.001, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE115:
                    return new TaskDataEntity(0xE115, "Fan Opening", 0.1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE116:
                    return new TaskDataEntity(0xE116, "Elevator RPM", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE117:
                    return new TaskDataEntity(0xE117, "Wheel Speed", 0.001, 0, Units.m_s, SensorType.WheelSpeed, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE118:
                    return new TaskDataEntity(0xE118, "Speed", 0.001, 0, Units.m_s, SensorType.Speed, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE119:
                    // Separator Hours and, further down, Tachometer Hours are both declared in
                    // Units.s with a factor of 1.
                    return new TaskDataEntity(0xE119, "Separator Hours", 1, 0, Units.s, SensorType.SeparatorHours, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE11A:
                    return new TaskDataEntity(0xE11A, "Yield Sensor Zero Point", 0.001, 0, Units.g_Kg, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE11B:
                    // Test Weight is the only entry with EntityType.TestWeight and the lb_bu unit.
                    return new TaskDataEntity(0xE11B, "Test Weight", 0.001, 0, Units.lb_bu, SensorType.UNKNOWN, EntityType.TestWeight, long.MinValue, long.MaxValue);

                case 0xE11C:
                    return new TaskDataEntity(0xE11C, "Task Avg. Yield", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE11D:
                    return new TaskDataEntity(0xE11D, "Task Avg. Moisture", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE11E:
                    return new TaskDataEntity(0xE11E, "Task Avg. Capacity", 0.000001, 0, Units.Kg_s, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE11F:
                    return new TaskDataEntity(0xE11F, "Grain Bin Avg. Moisture", 0.0001, 0, Units.Per, SensorType.GrainBinAvgMoisture, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE120:
                    // BrimetoIsoRepository.CreateSensor also matches 0xE120 and sets the sensor's
                    // name to this same text.
                    return new TaskDataEntity(0xE120, "Display Dry Yield", 0.01, 0, Units.Kg_m2, SensorType.DisplayDryYield, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE121:
                    return new TaskDataEntity(0xE121, "Hyd Oil Temperature", 0.001, 0, Units.C, SensorType.UNKNOWN, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE200:
                    return new TaskDataEntity(0xE200, "Tachometer Hours", 1, 0, Units.s, SensorType.TachometerHours, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE207:
                    // In Work is the only entry mapped to EntityType.WorkState, with a factor of
                    // 1.
                    return new TaskDataEntity(0xE207, "In Work", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.WorkState, long.MinValue, long.MaxValue);

                case 0xE501:
                    return new TaskDataEntity(0xE501, "Grain Flow", 0.001, 0, Units.L_s, SensorType.GrainFlowVolume, EntityType.Sensor, long.MinValue, long.MaxValue);

                case 0xE502:
                    return new TaskDataEntity(0xE502, "Elevator Speed", 0.001, 0, Units.Hz, SensorType.ElevatorSpeed, EntityType.Sensor, long.MinValue, long.MaxValue);

                default:
                    // Any code not matched above, such as 0xE106, yields null, so callers must
                    // handle a null entity.
                    return null;
            }
        }
    }
}
