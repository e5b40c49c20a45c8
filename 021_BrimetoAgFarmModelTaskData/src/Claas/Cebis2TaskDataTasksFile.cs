/*
 * Adapts the generic ISO task data reader to one machine family. The device turns proprietary DDI
 * codes into named entities with a unit, sensor type and entity type. The repository fixes which
 * position fixes count as invalid, turns off DOP reporting, chooses the harvest sensor type and
 * sets a default record duration. The task file groups sessions by the last ISO time and gives
 * nine proprietary codes their own session property keys. Each of those codes also has an entity
 * in the device table. After the base step, the task file rebuilds each record's flow value from
 * mass yield, width, distance and duration.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData.Claas
{
    internal class ClaasIsoDevice : IsoDevice
    {
        /// <summary>
        /// Matches the exact DDI and returns null for any code not listed, so only these codes get
        /// an entity from this override. The cases are not in numeric order, and since lookup is by
        /// exact value the order has no effect.
        /// </summary>
        protected override TaskDataEntity CreateProprietaryEntity(ushort ddi)
        {
            switch (ddi)
            {
                //Proprietary values
                case 57350:
                    // This is the only entry with SensorType.Speed, which is also the type
                    // GetHarvestSensorType returns for this family.
                    return new TaskDataEntity(ddi, "Velocity", 0.001, 0, Units.m_s, SensorType.Speed, EntityType.Speed);
                case 57360:
                    return new TaskDataEntity(ddi, "Total Distance", 0.001, 0, Units.km);
                case 57600:
                    // The working-width numerator and denominator are stored as ActiveSections and
                    // TotalSections entities.
                    return new TaskDataEntity(ddi, "Working Width Numerator", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.ActiveSections);
                case 57601:
                    return new TaskDataEntity(ddi, "Working Width Denominator", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.TotalSections);
                case 57602:
                    return new TaskDataEntity(ddi, "Calibration Factor", 0.01, 0, Units.UNKNOWN, SensorType.CalibrationFactor, EntityType.Sensor);
                case 57603:
                    // Entries given only a code and a name take every other field from the
                    // constructor's defaults. This code is reported as MACHINE_NUMBER by
                    // GetPropertyKey.
                    return new TaskDataEntity(ddi, "Machine Serial Number");
                case 57604:
                    return new TaskDataEntity(ddi, "Crop Preset Number");
                case 57618:
                    // Together with 57619 and 57623, these codes have no case in GetPropertyKey,
                    // so their keys come from the base class. Of the three, only 57618 gets its
                    // own key.
                    return new TaskDataEntity(ddi, "Total Mass Dry Forage", 1, 0, Units.Lb, SensorType.UNKNOWN, EntityType.Sensor);
                case 57619:
                    return new TaskDataEntity(ddi, "Total Mass At Storage Moisture", 1, 0, Units.Lb, SensorType.UNKNOWN, EntityType.Sensor);
                case 57605:
                    return new TaskDataEntity(ddi, "Fuel Consumption Field", 0.001, 0, Units.GALLONS, SensorType.UNKNOWN, EntityType.Sensor);
                case 57607:
                    return new TaskDataEntity(ddi, "Engine rpm", 1, 0, Units.rpm, SensorType.EngineRPMs, EntityType.Sensor);
                case 57608:
                    return new TaskDataEntity(ddi, "Total Area Cutter", 1, 0, Units.ac, SensorType.UNKNOWN, EntityType.Sensor);
                case 57609:
                    return new TaskDataEntity(ddi, "Total Time Cutter", 1, 0, Units.hr, SensorType.UNKNOWN, EntityType.Sensor);
                case 57610:
                    return new TaskDataEntity(ddi, "Flag 1");
                case 57611:
                    return new TaskDataEntity(ddi, "Flag 2");
                case 57612:
                    return new TaskDataEntity(ddi, "Flag 3");
                case 57613:
                    return new TaskDataEntity(ddi, "Flag 4");
                case 57622:
                    return new TaskDataEntity(ddi, "Cutting Cylinder Hours", 1, 0, Units.hr, SensorType.UNKNOWN, EntityType.Sensor);
                case 57614:
                    return new TaskDataEntity(ddi, "Dosage Water Amount", 0.001, 0, Units.GALLONS, SensorType.UNKNOWN, EntityType.Sensor);
                case 57615:
                    return new TaskDataEntity(ddi, "Dosage ULV Amount", 0.001, 0, Units.GALLONS, SensorType.UNKNOWN, EntityType.Sensor);
                case 57616:
                    return new TaskDataEntity(ddi, "Amount", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);
                case 57617:
                    return new TaskDataEntity(ddi, "Count", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);
                case 57623:
                    return new TaskDataEntity(ddi, "Average of dry matter", 0.001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57620:
                    return new TaskDataEntity(ddi, "Power On Hours Order", 1, 0, Units.hr, SensorType.UNKNOWN, EntityType.Sensor);
                case 57621:
                    return new TaskDataEntity(ddi, "Power On Hours Order Engine 2", 1, 0, Units.hr, SensorType.UNKNOWN, EntityType.Sensor);
                case 57624:
                    return new TaskDataEntity(ddi, "Durchschnittliche Stärke", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57625:
                    return new TaskDataEntity(ddi, "Durchschnittliche Rohfaser", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57626:
                    return new TaskDataEntity(ddi, "Durchschnittliches Rohprotein", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57627:
                    return new TaskDataEntity(ddi, "Durchschnittliche Rohasche", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57628:
                    return new TaskDataEntity(ddi, "Durchschnittliches Rohfett", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57629:
                    return new TaskDataEntity(ddi, "Durchschnittlicher Zucker", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57630:
                    return new TaskDataEntity(ddi, "Netto Energie Laktion [NEL]", 0.0001, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);
                case 57631:
                    return new TaskDataEntity(ddi, "Fermentierte organische TS", 0.0001, 0, Units.g, SensorType.UNKNOWN, EntityType.Sensor);
                case 57632:
                    return new TaskDataEntity(ddi, "Metabolscihe Energie", 0.0001, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);
                case 57633:
                    return new TaskDataEntity(ddi, "Gasbildungspotential", 0.0001, 0, Units.Bubbles, SensorType.UNKNOWN, EntityType.Sensor);
                case 57634:
                    return new TaskDataEntity(ddi, "Aktuelle Stärke", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57635:
                    return new TaskDataEntity(ddi, "Aktuelle Rohfaser", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57636:
                    return new TaskDataEntity(ddi, "Aktuelles Rohprotein", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57637:
                    return new TaskDataEntity(ddi, "Aktuelle Rohasche", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57638:
                    return new TaskDataEntity(ddi, "Aktuelles Rohfett", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57639:
                    return new TaskDataEntity(ddi, "Aktueller Zucker", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);
                case 57640:
                    return new TaskDataEntity(ddi, "Netto Energie Laktion", 0.0001, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);
                case 57641:
                    return new TaskDataEntity(ddi, "Fermentierte organische TS", 0.0001, 0, Units.g, SensorType.UNKNOWN, EntityType.Sensor);
                // Code 57866 is far from the 576xx block but is still matched here. GetPropertyKey
                // maps it to FUEL_USED_ROAD.
                case 57866:
                    return new TaskDataEntity(ddi, "Fuel Consumption Road", 0.001, 0, Units.GALLONS, SensorType.UNKNOWN, EntityType.Sensor);
                case 57351:
                    return new TaskDataEntity(ddi, "Power-on Hours", 1, 0, Units.hr, SensorType.UNKNOWN, EntityType.Sensor);
                case 57352:
                    return new TaskDataEntity(ddi, "Power-on Hours Feeder", 1, 0, Units.hr, SensorType.UNKNOWN, EntityType.Sensor);
                case 57353:
                    return new TaskDataEntity(ddi, "Road Distance", 0.001, 0, Units.km, SensorType.UNKNOWN, EntityType.Sensor);
            }
            // A null result means the code has no proprietary meaning on this device.
            return null;
        }
    }

    /// <summary>
    /// Repository overrides that fix the choices for this family. They do not read any file data,
    /// except the duration rule, which reads the management software manufacturer.
    /// </summary>
    internal class ClaasIsoRepository : IsoRepository
    {
        public override bool IsInvalidPositionStatus(IsoPositionStatusType type)
        {
            // Only the Error status marks a position as invalid. Every other status, including
            // ones the generic repository might reject, is accepted.
            return type == IsoPositionStatusType.Error;
        }

        public override bool ReportGpsDOPs()
        {
            // Always false, so this family never reports GPS DOP values.
            return false;
        }

        public override SensorType GetHarvestSensorType()
        {
            // Harvest data is tied to the speed sensor type rather than a yield sensor.
            return SensorType.Speed;
        }

        public override double GetDefaultDuration()
        {
            // The manufacturer text is lower-cased so the match ignores case. For example, "Some
            // TELEMATICS Suite" contains "telematics" and yields 10.0, while any other text yields
            // 2.0.
            var manu = ManagementSoftwareManufacturer.ToLower();
            return manu.Contains("telematics") ? 10.0 : 2.0;
        }
    }

    internal class ClaasTaskDataFile : TaskDataTaskFile
    {
        public ClaasTaskDataFile(IsoTask isoTask)
            : base(isoTask) { }

        protected override List<TaskDataLogSession> GroupSessions()
        {
            // Session grouping uses the base helper that groups by the last ISO time, not by log.
            return GroupSessionsByLastIsoTime();
        }

        protected override string GetPropertyKey(ushort ddi)
        {
            // Maps proprietary codes to session property keys. Any code not listed, proprietary or
            // standard, falls through to the base mapping.
            switch (ddi)
            {
                case 57353:
                    return "ROAD_DISTANCE";
                case 57866:
                    return "FUEL_USED_ROAD";
                case 57609:
                    return "CUTTER_TOTAL_TIME";
                case 57608:
                    return "CUTTER_TOTAL_AREA";
                case 57618:
                    return "FORAGE_TOTAL_DRY_MASS";
                case 57603:
                    return "MACHINE_NUMBER";
                case 57360:
                    return "TOTAL_DISTANCE";
                case 57605:
                    return "TOTAL_FUEL_USED";
                case 57620:
                    return "OPERATING_SECONDS";
            }
            return base.GetPropertyKey(ddi);
        }

        protected override void FinalizeDataRecord(TaskDataRecord record)
        {
            // The base finalization runs first. The flow value computed below then replaces
            // whatever value the grain-flow entry held afterwards.
            base.FinalizeDataRecord(record);

            // FirstOrDefault takes the first value of each entity type. If a record holds several
            // mass, flow or width values, the later ones are ignored.
            var massValue = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.EntityType == EntityType.MassYield);
            var streamValue = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.EntityType == EntityType.GrainFlow);
            var widthValue = record.Values.FirstOrDefault(v => v.Variable.DeviceProcessData.Entity.EntityType == EntityType.Width);
            // All conditions are nested. If any input is missing or null, or the duration is zero,
            // the flow value is left exactly as the base step set it.
            if (massValue != null)
            {
                if (massValue.Value.HasValue && streamValue != null && widthValue != null)
                {
                    if (widthValue.Value.HasValue)
                    {
                        // A zero duration is skipped to avoid dividing by zero.
                        if (record.Duration.HasValue && record.Duration.Value != 0)
                        {
                            if (record.CalcDistance.HasValue)
                            {
                                // Example: width 12 and distance 5 give area 60. A mass yield of
                                // 0.5 gives mass 30, and over a duration of 2 the flow becomes 15.
                                // The units follow whatever units the entities carry.
                                double area = widthValue.Value.Value * record.CalcDistance.Value;
                                double mass = massValue.Value.Value * area;
                                streamValue.Value = mass / record.Duration.Value;
                            }
                        }
                    }
                }
            }
        }
    }
}
