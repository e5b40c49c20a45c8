/*
 * Reads and writes one DVC task-data element: attributes A to G map to the identity properties,
 * and the DVP, DPD, DPT and DET children become four typed lists. The class also works as a lookup
 * table. It turns a data dictionary identifier, or a PGN plus start bit, into a TaskDataEntity
 * that carries a name, scale, offset, unit, sensor type, entity type and optional range. Each
 * entity is cached in _entities, so repeated requests return the same instance. Static
 * GetDeviceInfo decodes the hex D attribute, and Create uses the result to choose a vendor
 * subclass. After loading, Initialize hands this device to every child, and GetDeviceObject
 * resolves object ids across the three child lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.TaskData.WELVEDEX;
using Brimeto.Ag.FarmModel.TaskData.IXRAREX;
using Brimeto.Ag.FarmModel.TaskData.Claas;
using Brimeto.Ag.FarmModel.TaskData.ITPhotonics;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// Device node of the task data. It owns the four child lists read from XML, a per-device
    /// entity cache that the lookup methods fill, and the DeviceInfo that Create assigns. Derived
    /// vendor types reuse all of this and can extend the DDI tables through the two virtual factory
    /// methods.
    /// </summary>
    [IsoXmlElementName("DVC")]
    internal class IsoDevice : IsoIdXmlElement
    {
        /// <summary>
        /// Filled from DET children by ReadChildren or through AddDefaultElement. GetDeviceElement
        /// and GetDeviceObject search it by ObjectId.
        /// </summary>
        private List<IsoDeviceElement> _deviceElements = new List<IsoDeviceElement>();
        /// <summary>
        /// Filled from DPD children, by GetOrCreateProcessData and by AddDefaultElement. IsBaler
        /// and GetDeviceObject read it, and it is searched first whenever object ids collide.
        /// </summary>
        private List<IsoDeviceProcessData> _deviceProcessDatas = new List<IsoDeviceProcessData>();
        /// <summary>
        /// Filled from DPT children only. GetDeviceObject searches it after process data and before
        /// elements.
        /// </summary>
        private List<IsoDeviceProperty> _deviceProperties = new List<IsoDeviceProperty>();
        /// <summary>
        /// Filled from DVP children only. It is written last in WriteChildren, and Initialize never
        /// visits it.
        /// </summary>
        private List<IsoDeviceValuePresentation> _deviceValuePresentations = new List<IsoDeviceValuePresentation>();
        /// <summary>
        /// Cache of every entity that the GetOrCreateEntity paths have built for this device. It is
        /// protected, so derived device types share the same list. A null result from a factory is
        /// never stored, so an unknown key is looked up again on every call.
        /// </summary>
        protected List<TaskDataEntity> _entities = new List<TaskDataEntity>();
        /// <summary>
        /// Public and mutable, but GetOrCreateEntity compares against the constant _PGN, so
        /// assigning a new value here does not change routing.
        /// </summary>
        public static ushort PGN = 0xDF7E;
        /// <summary>
        /// Holds the same value as _REQEUESTDEFAULTPROCESSDATA. Only the constant takes part in the
        /// CreateStandardEntity switch.
        /// </summary>
        public static ushort RDPR = 0xDF7F;
        /// <summary>
        /// A DDI equal to this value switches GetOrCreateEntity onto the PGN table instead of the
        /// DDI table.
        /// </summary>
        private const ushort _PGN = 0xDF7E;
        /// <summary>
        /// Sits one above _PGN and below _PROPRIETARY, so GetOrCreateEntityByDDI routes it to
        /// CreateStandardEntity, whose last case handles it.
        /// </summary>
        private const ushort _REQEUESTDEFAULTPROCESSDATA = 0xDF7F;
        /// <summary>
        /// Lower bound of the proprietary range: any DDI at or above it goes to
        /// CreateProprietaryEntity instead of the standard table. _PGN and
        /// _REQEUESTDEFAULTPROCESSDATA both lie just below it.
        /// </summary>
        private const ushort _PROPRIETARY = 0xDF80;

        /// <summary>
        /// Set only by Create. ReadAttributes never fills it, so an instance made without Create
        /// keeps it null.
        /// </summary>
        public DeviceInfo DeviceInfo { get; private set; }

        /// <summary>
        /// Read from attribute C and written back through Truncate with a limit of 32.
        /// </summary>
        public string SoftwareVersion { get; private set; }

        /// <summary>
        /// Mirrors attribute D, the same text that GetDeviceInfo parses. WriteAttributes truncates
        /// it to 16, which is the exact length GetDeviceInfo needs in order to decode it.
        /// </summary>
        public string ClientNAME { get; set; }

        /// <summary>
        /// Read from attribute E and written through Truncate with a limit of 32.
        /// </summary>
        public string SerialNumber { get; private set; }

        /// <summary>
        /// Read from attribute F. It has the largest write limit of the attributes, 64.
        /// </summary>
        public string StructureLabel { get; set; }

        /// <summary>
        /// Read from attribute G and written through Truncate with a limit of 16.
        /// </summary>
        public string LocalizationLabel { get; set; }

        /// <summary>
        /// Exposes the backing list itself, typed as IEnumerable. Elements added later through
        /// AddDefaultElement show up in an enumeration started after the add.
        /// </summary>
        public IEnumerable<IsoDeviceElement> DeviceElements => _deviceElements;

        /// <summary>
        /// A live view of the process data list. Entries added by GetOrCreateProcessData or
        /// AddDefaultElement appear here as well.
        /// </summary>
        public IEnumerable<IsoDeviceProcessData> DeviceProcessDatas => _deviceProcessDatas;

        /// <summary>
        /// A live view of the property list, which only ReadChildren fills.
        /// </summary>
        public IEnumerable<IsoDeviceProperty> DeviceProperties => _deviceProperties;

        /// <summary>
        /// A live view of the value presentation list, which only ReadChildren fills.
        /// </summary>
        public IEnumerable<IsoDeviceValuePresentation> DeviceValuePresentations => _deviceValuePresentations;

        /// <summary>
        /// Maps attributes A to G onto Id, Name and the five string properties in letter order. It
        /// does not decode D into DeviceInfo; that happens separately in the static GetDeviceInfo.
        /// </summary>
        protected override void ReadAttributes(XElement element)
        {
            // Id and Name belong to the base element type. They are set here so that
            // WriteAttributes can write them back under the same letters.
            Id = element.StringAttribute("A");
            Name = element.StringAttribute("B");
            SoftwareVersion = element.StringAttribute("C");
            // The raw D text is kept unchanged, so a value that GetDeviceInfo cannot decode still
            // round-trips.
            ClientNAME = element.StringAttribute("D");
            SerialNumber = element.StringAttribute("E");
            StructureLabel = element.StringAttribute("F");
            LocalizationLabel = element.StringAttribute("G");
        }

        /// <summary>
        /// Collects the children one element name at a time. Entries keep their document order
        /// within each kind, but any interleaving of different kinds in the source is lost. The
        /// repository supplies each new child before that child reads its own XML.
        /// </summary>
        protected override void ReadChildren(XElement element)
        {
            // Only direct DVP children are taken, because Elements filters one level deep. Each
            // entry is appended, so calling this method twice on one instance would duplicate
            // entries.
            foreach (var isoElement in element.Elements("DVP"))
            {
                // The repository creates the object, so a customised repository can return a
                // derived value presentation type.
                var isoItem = TaskDataHelper.IsoRepository.NewDeviceValuePresentation();
                isoItem.ReadXml(isoElement);
                _deviceValuePresentations.Add(isoItem);
            }

            // Process data is read second. Its list keeps the document order that IsBaler and
            // GetDeviceObject later search in.
            foreach (var isoElement in element.Elements("DPD"))
            {
                var isoItem = TaskDataHelper.IsoRepository.NewDeviceProcessData();
                isoItem.ReadXml(isoElement);
                _deviceProcessDatas.Add(isoItem);
            }


            // Device properties are read third. They are also the first children that Initialize
            // visits.
            foreach (var isoElement in element.Elements("DPT"))
            {
                var isoItem = TaskDataHelper.IsoRepository.NewDeviceProperty();
                isoItem.ReadXml(isoElement);
                _deviceProperties.Add(isoItem);
            }

            // Device elements are read last. Each one parses its own subtree through ReadXml.
            foreach (var isoElement in element.Elements("DET"))
            {
                var isoItem = TaskDataHelper.IsoRepository.NewDeviceElement();
                isoItem.ReadXml(isoElement);
                _deviceElements.Add(isoItem);
            }
        }

        /// <summary>
        /// Writes the same A to G letters that ReadAttributes reads. Every value except Id passes
        /// through Truncate with a per-attribute limit, so a long value read in may come back
        /// shorter on output.
        /// </summary>
        protected override void WriteAttributes(XElement element)
        {
            // Id is written without a length limit.
            element.SetAttributeValue("A", Id);
            // Name is limited to 32, the same as C and E.
            element.SetAttributeValue("B", Name.Truncate(32));
            element.SetAttributeValue("C", SoftwareVersion.Truncate(32));
            // 16 matches the length that GetDeviceInfo requires, so a value of that length written
            // here can be decoded again.
            element.SetAttributeValue("D", ClientNAME.Truncate(16));
            element.SetAttributeValue("E", SerialNumber.Truncate(32));
            // F gets the widest limit, 64.
            element.SetAttributeValue("F", StructureLabel.Truncate(64));
            element.SetAttributeValue("G", LocalizationLabel.Truncate(16));
        }

        /// <summary>
        /// Writes the child groups in the order DET, DPD, DPT, DVP, which differs from the read
        /// order. Output therefore groups children by kind, whatever their interleaving in the
        /// source was. Each child appends itself to the element that is passed in.
        /// </summary>
        protected override void WriteChildren(XElement element)
        {
            // Elements go first, ahead of the process data and properties.
            foreach (var item in _deviceElements)
            {
                item.WriteXml(element);
            }

            // Process data follows the elements. This includes entries added after loading by
            // GetOrCreateProcessData or AddDefaultElement.
            foreach (var item in _deviceProcessDatas)
            {
                item.WriteXml(element);
            }

            // Properties are written third.
            foreach (var item in _deviceProperties)
            {
                item.WriteXml(element);
            }

            // Value presentations are written last, even though ReadChildren reads them first.
            foreach (var item in _deviceValuePresentations)
            {
                item.WriteXml(element);
            }
        }


        /// <summary>
        /// Single entry point for entity lookup. The optional PGN arguments matter only when ddi
        /// equals _PGN; for any other DDI they are ignored. For example, GetOrCreateEntity(0xDF7E,
        /// enginePgn, 24) goes to the PGN path, while GetOrCreateEntity(0xDF80) goes through the
        /// DDI path to the proprietary hook. The result can be null when neither table knows the
        /// key.
        /// </summary>
        public TaskDataEntity GetOrCreateEntity(ushort ddi, ulong pgn = 0, byte startBit = 0, byte stopBit = 0)
        {
            TaskDataEntity result = null;
            // The comparison uses the constant, not the public static PGN field.
            if (ddi == _PGN)
            {
                // The PGN path receives stopBit, but its cache key uses only the PGN and the start
                // bit.
                result = GetOrCreateEntityByPGN(pgn, startBit, stopBit);
            }
            else
            {
                // Every other DDI, including _REQEUESTDEFAULTPROCESSDATA, goes through the DDI
                // cache.
                result = GetOrCreateEntityByDDI(ddi);
            }

            return result;
        }

        /// <summary>
        /// Does a linear search of the cache by DDI, then builds an entity only on a miss. Entities
        /// added through this method stay unique per DDI because the add happens only after the
        /// search has missed. A factory that returns null adds nothing, so the same miss repeats on
        /// the next call.
        /// </summary>
        private TaskDataEntity GetOrCreateEntityByDDI(ushort ddi)
        {
            // This also matches any entity a derived type has placed in the protected list with
            // the same DDI. The first match in list order wins.
            var result = _entities.FirstOrDefault(e => e.DDI == ddi);
            if (result == null)
            {
                // Values from 0xDF80 to 0xFFFF go to the virtual proprietary hook. The base hook
                // returns null, so on a plain IsoDevice those DDIs never produce an entity.
                if (ddi >= _PROPRIETARY)
                {
                    result = CreateProprietaryEntity(ddi);
                }
                else
                {
                    // Everything below _PROPRIETARY uses the standard table, which a derived type
                    // may also override.
                    result = CreateStandardEntity(ddi);
                }

                // Only non-null results are cached, which keeps null out of the list searched by
                // the lambda on the next lookup.
                if (result != null)
                {
                    _entities.Add(result);
                }
            }

            return result;
        }

        /// <summary>
        /// Caches entities by PGN and start bit. On a miss, the table in CreateEntityByPGN decides
        /// the bit range, so the stored entity's PGNStartBit comes from that table, not from the
        /// startBit argument. The lookup compares the stored start bit with the requested one.
        /// </summary>
        private TaskDataEntity GetOrCreateEntityByPGN(ulong pgn, byte startBit, byte stopBit)
        {
            // Two fields read from the same PGN differ only in start bit, for example PTO speed at
            // 0 and PTO on/off at 38. That is why the start bit is part of the key.
            var result = _entities.FirstOrDefault(e => e.PGN == pgn && e.PGNStartBit == startBit);
            if (result == null)
            {
                // stopBit is passed through but not used by the table. Every bit range comes from
                // the case that matches.
                result = CreateEntityByPGN(pgn, startBit, stopBit);
                if (result != null)
                {
                    _entities.Add(result);
                }
            }

            return result;
        }

        /// <summary>
        /// Fixed table of fields read from PGN messages. Each case builds a TaskDataEntity from the
        /// PGN, a start bit, a stop bit, a label, a scale, an offset, a unit, a sensor type and an
        /// entity type. For PGNs that carry one field, the startBit argument is ignored. For PGNs
        /// that carry several fields, it chooses the field, and an unlisted start bit yields null.
        /// stopBit is never read.
        /// </summary>
        private TaskDataEntity CreateEntityByPGN(ulong pgn, byte startBit, byte stopBit)
        {
            switch (pgn)
            {
                // Engine load occupies bits 16 to 23, an 8-bit field, so it has scale 1 and raw
                // values 0 to 255 in Units.Per.
                case (ulong)IsoSpnPgn.EngineLoadPgn:

                    // The label, scale, unit and sensor type are fixed here. Whatever startBit the
                    // caller passed, this PGN always produces the same entity.
                    var engineLoadEntry = new TaskDataEntity(pgn, 16, 23, "Engine Load", 1, 0,
                        Units.Per, SensorType.EngineLoad,
                        EntityType.Sensor);
                    return engineLoadEntry;

                // Engine speed is a 16-bit field, bits 24 to 39, scaled by 0.125 rpm. Under raw ×
                // scale + offset, a raw 12000 reads as 1500 rpm, and the largest raw value, 65535,
                // reads as 8191.875 rpm.
                case (ulong)IsoSpnPgn.EngineSpeedPgn:

                    var engineSpeedEntry = new TaskDataEntity(pgn, 24, 39, "Engine Speed",
                        0.125, 0, Units.rpm, SensorType.EngineRPMs, EntityType.Sensor);
                    return engineSpeedEntry;

                // The enum member is named Pgn. The entity built for it is labelled "Brake Light"
                // and uses bits 18 to 23 with scale 1 and no unit.
                case (ulong)IsoSpnPgn.Pgn:
                    return new TaskDataEntity(pgn, 18, 23, "Brake Light", 1, 0, Units.UNKNOWN,
                        SensorType.UNKNOWN,
                        EntityType.Sensor);

                // This PGN holds two fields, so the start bit selects one. Any start bit other
                // than 0 or 38 falls to the break and returns null.
                case (ulong)IsoSpnPgn.PtoPgn:
                    switch (startBit)
                    {
                        // PTO Speed
                        case 0:
                            // PTO speed is bits 0 to 15 at 0.125 rpm, so a raw 4320 reads as 540
                            // rpm.
                            var ptoSpeedEntry = new TaskDataEntity(pgn, 0, 15, "PTO Speed", .125, 0,
                                Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);
                            return ptoSpeedEntry;
                        //PTO On/Off
                        case 38:
                            // Two bits, 38 and 39, give raw states 0 to 3 with no unit.
                            var ptoOnOffEntry = new TaskDataEntity(pgn, 38, 39, "PTO on/off", 1, 0,
                                Units.UNKNOWN, SensorType.UNKNOWN,
                                EntityType.Sensor);
                            return ptoOnOffEntry;
                    }

                    // Reached when the start bit matches neither PTO field. Control leaves the
                    // outer switch and the method returns null, so nothing is cached.
                    break;

                // The hitch PGN holds three fields, chosen by start bit 0, 14 or 24. Any other
                // start bit returns null.
                case (ulong)IsoSpnPgn.HitchPgn:
                    switch (startBit)
                    {
                        //Rear Hitch Position
                        case 0:
                            // An 8-bit position scaled by 0.4 in Units.Per, so a raw 250 reads as
                            // 100.
                            var hitchPositionEntry = new TaskDataEntity(pgn, 0, 7, "Rear Hitch Position", 0.4, 0, Units.Per,
                            SensorType.UNKNOWN, EntityType.Sensor);
                            return hitchPositionEntry;

                        //Rear Hitch In-Work
                        case 14:
                            // A two-bit state at bits 14 and 15, carried with scale 1 and no unit.
                            var hitchworkedEntry = new TaskDataEntity(pgn, 14, 15, "Rear Hitch In-Work", 1, 0, Units.UNKNOWN,
                                SensorType.UNKNOWN, EntityType.Sensor);
                            return hitchworkedEntry;

                        //Drag Sensor (Rear Draft)
                        case 24:
                            // A 16-bit force with scale 10 and offset -320000 N. Under raw × scale
                            // + offset, raw 0 reads as -320000 N, raw 32000 as 0 N and raw 65535
                            // as 335350 N.
                            var dragSensorEntry = new TaskDataEntity(pgn, 24, 39,
                                "Drag Sensor (Rear Draft)", 10, -320000, Units.N,
                                SensorType.UNKNOWN, EntityType.Sensor);
                            return dragSensorEntry;
                    }

                    break;

                // Wheel speed is bits 0 to 15 at 0.001 m/s, so a raw 5000 reads as 5 m/s and the
                // field tops out at 65.535 m/s. This is one of the few PGN entries tagged with a
                // specific sensor type, WheelSpeed.
                case (ulong)IsoSpnPgn.WheelBasedMachineSpeedPgn:

                    var wheelBasedMachineSpeedEntry = new TaskDataEntity(pgn, 0, 15, "Wheel Speed", .001, 0,
                        Units.m_s, SensorType.WheelSpeed, EntityType.Sensor);
                    return wheelBasedMachineSpeedEntry;

                case (ulong)IsoSpnPgn.GroundSpeedRadarPgn:

                    // It has the same bit layout and scale as wheel speed, but the sensor type is
                    // UNKNOWN.
                    var groundSpeedRadarEntry = new TaskDataEntity(pgn, 0, 15,
                        "Ground Speed (Radar)", .001, 0, Units.m_s, SensorType.UNKNOWN, EntityType.Sensor);
                    return groundSpeedRadarEntry;

                // Tachograph data uses 32 bits. The scale 0.05 × 60 × 60 evaluates to 180, so each
                // raw unit counts 180 seconds and a raw 100 reads as 18000 s. The label speaks of
                // hours, but the unit is seconds.
                case (ulong)IsoSpnPgn.TachographPgn:

                    var engineHoursEntry = new TaskDataEntity(pgn, 0, 31,
                        "Tachometer Hours", 0.05 * 60 * 60, 0, Units.s, SensorType.TachometerHours,
                        EntityType.Sensor);
                    return engineHoursEntry;


                // This PGN's two temperature fields are chosen by start bit 0 or 8. Any other
                // start bit returns null.
                case (ulong)IsoSpnPgn.DashBoardGaugesPgn:

                    switch (startBit)
                    {
                        //Engine Temp (Coolant)
                        case 0:
                            // An 8-bit coolant temperature with scale 1 and offset -40, covering
                            // -40 to 215 °C. A raw 130 reads as 90 °C.
                            var coolantTempEntry = new TaskDataEntity(pgn, 0, 7, "Engine Temp (Coolant)", 1, -40,
                                Units.C,
                                SensorType.CoolantTemperature, EntityType.Sensor);
                            return coolantTempEntry;

                        //Fuel Temperature
                        case 8:
                            // The same 8-bit layout and offset as coolant, one byte higher.
                            var fuelTempEntry = new TaskDataEntity(pgn, 8, 15, "Fuel Temperature", 1, -40,
                                Units.C, SensorType.UNKNOWN, EntityType.Sensor);
                            return fuelTempEntry;
                    }

                    break;

                case (ulong)IsoSpnPgn.ServiceInfoPgn:

                    // One byte at bits 24 to 31, worth 4000 Pa per unit, so a raw 100 reads as
                    // 400000 Pa.
                    var engineOilPressureEntry = new TaskDataEntity(pgn, 24, 31, "Engine Oil Pressure", 4000, 0,
                        Units.Pa, SensorType.EngineOilPressure, EntityType.Sensor);
                    return engineOilPressureEntry;

                case (ulong)IsoSpnPgn.FuelInfoPgn:

                    // A 16-bit rate scaled by 0.0000139 L/s per unit, so a raw 1000 reads as
                    // 0.0139 L/s. It is tagged FuelUsage.
                    var fuelConsumptionEntry = new TaskDataEntity(pgn, 0, 15,
                        "Fuel Consumption", 0.0000139, 0, Units.L_s,
                        SensorType.FuelUsage, EntityType.Sensor);
                    return fuelConsumptionEntry;

                case (ulong)IsoSpnPgn.AmbientConditionsPgn:

                    // A 16-bit temperature with scale 0.03125 and offset -273. A raw 9616 gives
                    // 300.5 before the offset and 27.5 °C after it.
                    var ambientTemperatureEntry = new TaskDataEntity(pgn, 24, 39,
                        "Ambient Temperature", 0.03125, -273, Units.C,
                        SensorType.UNKNOWN, EntityType.Sensor);
                    return ambientTemperatureEntry;

                case (ulong)IsoSpnPgn.IlluminationPgn:

                    // This case is keyed on IlluminationPgn and builds an entity labelled "Air
                    // Filter", one byte at bits 32 to 39 worth 50 Pa per unit. A raw 10 reads as
                    // 500 Pa.
                    var airFilterEntry = new TaskDataEntity(pgn, 32, 39, "Air Filter", 50, 0,
                        Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);
                    return airFilterEntry;
                case (ulong)IsoSpnPgn.BatteryPotentialPowerInputPgn:

                    // The battery field sits high in the message, at bits 48 to 63, scaled by 0.05
                    // V, so a raw 280 reads as 14 V.
                    var batteryEntry = new TaskDataEntity(pgn, 48, 63, "Battery", 0.05, 0,
                        Units.V, SensorType.BatteryVoltage, EntityType.Sensor);
                    return batteryEntry;

                // This PGN holds two fields, chosen by start bit 24 or 32. Any other start bit
                // returns null.
                case (ulong)IsoSpnPgn.TransmissionInfoPgn:

                    switch (startBit)
                    {
                        //Transmission Oil Pressure
                        case 24:
                            // One byte worth 16000 Pa per unit, so a raw 100 reads as 1600000 Pa.
                            var transmissionOilPressureEntry = new TaskDataEntity(pgn, 24, 31,
                                "Transmission Oil Pressure", 16000, 0, Units.Pa, SensorType.UNKNOWN,
                                EntityType.Sensor);
                            return transmissionOilPressureEntry;

                        //Transmission Oil Temperature
                        case 32:
                            // A 16-bit temperature with the same 0.03125 scale and -273 offset as
                            // the ambient entry, tagged TransmissionTemperature.
                            var transmissionOilTemperatureEntry = new TaskDataEntity(pgn, 32, 47,
                                "Transmission Oil Temperature", 0.03125, -273, Units.C,
                                SensorType.TransmissionTemperature, EntityType.Sensor);
                            return transmissionOilTemperatureEntry;
                    }

                    break;
            }

            // Reached for a PGN with no case, or after a multi-field case whose start bit was not
            // listed. The caller does not cache a null.
            return null;
        }

        /// <summary>
        /// The standard DDI table. A switch maps each known identifier to a new TaskDataEntity. The
        /// arguments are the identifier, a display name, a scale, an offset, a unit, and optionally
        /// a sensor type, an entity type, a minimum and a maximum. The method is virtual, so a
        /// derived device can override it to add entries or replace them. Case labels must be
        /// distinct constants, so no two enum members with the same numeric value can both appear.
        /// The worked numbers below read a raw value as raw × scale + offset, which is the order of
        /// the scale and offset arguments.
        /// </summary>
        protected virtual TaskDataEntity CreateStandardEntity(ushort ddi)
        {
            switch (ddi)
            {
                case (ushort)IsoDataDictionaryIdentifier.DataDictionaryVersion:
                    // The only entry that passes a range without a matching unit: a minimum of 0
                    // and a maximum of int.MaxValue, at scale 1.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DataDictionaryVersion, "Data Dictionary Version", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointVolumePerAreaApplicationRate:
                    // All volume-per-area rates share a scale of 1/100000000 L/m² per raw unit, so
                    // a raw 1000000 reads as 0.01 L/m².
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointVolumePerAreaApplicationRate, "Setpoint Volume Per Area Application Rate", 1.0 / 100000000, 0, Units.L_m2);

                case (ushort)IsoDataDictionaryIdentifier.ActualVolumePerAreaApplicationRate:
                    // Each "Actual" rate entry, here and for the other rate families, is tagged
                    // SensorType.AppliedRate and EntityType.ActualRate. Setpoint, default, minimum
                    // and maximum entries carry neither.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualVolumePerAreaApplicationRate, "Actual Volume Per Area Application Rate", 1.0 / 100000000, 0, Units.L_m2, SensorType.AppliedRate, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultVolumePerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultVolumePerAreaApplicationRate, "Default Volume Per Area Application Rate", 1.0 / 100000000, 0, Units.L_m2);

                case (ushort)IsoDataDictionaryIdentifier.MinimumVolumePerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumVolumePerAreaApplicationRate, "Minimum Volume Per Area Application Rate", 1.0 / 100000000, 0, Units.L_m2);

                case (ushort)IsoDataDictionaryIdentifier.MaximumVolumePerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumVolumePerAreaApplicationRate, "Maximum Volume Per Area Application Rate", 1.0 / 100000000, 0, Units.L_m2);

                case (ushort)IsoDataDictionaryIdentifier.SetpointMassPerAreaApplicationRate:
                    // Mass-per-area rates use 0.000001 kg/m² per raw unit, so a raw 20000 reads as
                    // 0.02 kg/m².
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointMassPerAreaApplicationRate, "Setpoint Mass Per Area Application Rate", 0.000001, 0, Units.Kg_m2);

                case (ushort)IsoDataDictionaryIdentifier.ActualMassPerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualMassPerAreaApplicationRate, "Actual Mass Per Area Application Rate", 0.000001, 0, Units.Kg_m2, SensorType.AppliedRate, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultMassPerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultMassPerAreaApplicationRate, "Default Mass Per Area Application Rate", 0.000001, 0, Units.Kg_m2);

                case (ushort)IsoDataDictionaryIdentifier.MinimumMassPerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumMassPerAreaApplicationRate, "Minimum Mass Per Area Application Rate", 0.000001, 0, Units.Kg_m2);

                case (ushort)IsoDataDictionaryIdentifier.MaximumMassPerAreaApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumMassPerAreaApplicationRate,
                            "Maximum Mass Per Area Application Rate", 0.000001, 0, Units.Kg_m2);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCountPerAreaApplicationRate:
                    // Setpoint and actual count rates use Units.Seed_m2. The setpoint is tagged
                    // SeedTargetRate, and the actual value is tagged Population and ActualRate.
                    // The default, minimum and maximum count rates below use Units.count_m2
                    // instead. All five share the 0.001 scale, so a raw 8000 reads as 8.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCountPerAreaApplicationRate, "Setpoint Count Per Area Application Rate", 0.001, 0, Units.Seed_m2, SensorType.SeedTargetRate);

                case (ushort)IsoDataDictionaryIdentifier.ActualCountPerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCountPerAreaApplicationRate, "Actual Count Per Area Application Rate", 0.001, 0, Units.Seed_m2, SensorType.Population, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultCountPerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultCountPerAreaApplicationRate, "Default Count Per Area Application Rate", 0.001, 0, Units.count_m2);

                case (ushort)IsoDataDictionaryIdentifier.MinimumCountPerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumCountPerAreaApplicationRate, "Minimum Count Per Area Application Rate", 0.001, 0, Units.count_m2);

                case (ushort)IsoDataDictionaryIdentifier.MaximumCountPerAreaApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumCountPerAreaApplicationRate, "Maximum Count Per Area Application Rate", 0.001, 0, Units.count_m2);

                case (ushort)IsoDataDictionaryIdentifier.SetpointSpacingApplicationRate:
                    // Spacing rates are in metres at 0.001, so a raw 150 reads as 0.15 m. Only the
                    // actual value is tagged SeedSpacing.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointSpacingApplicationRate, "Setpoint Spacing Application Rate", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualSpacingApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSpacingApplicationRate, "Actual Spacing Application Rate", 0.001, 0, Units.m, SensorType.SeedSpacing, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultSpacingApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultSpacingApplicationRate, "Default Spacing Application Rate", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MinimumSpacingApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumSpacingApplicationRate, "Minimum Spacing Application Rate", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumSpacingApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumSpacingApplicationRate, "Maximum Spacing Application Rate", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.SetpointVolumePerVolumeApplicationRate:
                    // Volume-per-volume rates use 0.000001 L/m³ per unit, and only the actual one
                    // carries the applied-rate tags.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointVolumePerVolumeApplicationRate, "Setpoint Volume Per Volume Application Rate", 0.000001, 0, Units.L_m3);

                case (ushort)IsoDataDictionaryIdentifier.ActualVolumePerVolumeApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualVolumePerVolumeApplicationRate, "Actual Volume Per Volume Application Rate", 0.000001, 0, Units.L_m3, SensorType.AppliedRate, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultVolumePerVolumeApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultVolumePerVolumeApplicationRate, "Default Volume Per Volume Application Rate", 0.000001, 0, Units.L_m3);

                case (ushort)IsoDataDictionaryIdentifier.MinimumVolumePerVolumeApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumVolumePerVolumeApplicationRate, "Minimum Volume Per Volume Application Rate", 0.000001, 0, Units.L_m3);

                case (ushort)IsoDataDictionaryIdentifier.MaximumVolumePerVolumeApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumVolumePerVolumeApplicationRate, "Maximum Volume Per Volume Application Rate", 0.000001, 0, Units.L_m3);

                case (ushort)IsoDataDictionaryIdentifier.SetpointMassPerMassApplicationRate:
                    // Mass-per-mass rates use 0.001 g/kg per raw unit, so a raw 2500 reads as 2.5
                    // g/kg.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointMassPerMassApplicationRate, "Setpoint Mass Per Mass Application Rate", 0.001, 0, Units.g_Kg);

                case (ushort)IsoDataDictionaryIdentifier.ActualMassPerMassApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualMassPerMassApplicationRate, "Actual Mass Per Mass Application Rate", 0.001, 0, Units.g_Kg, SensorType.AppliedRate, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultMassPerMassApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultMassPerMassApplicationRate, "Default Mass Per Mass Application Rate", 0.001, 0, Units.g_Kg);

                case (ushort)IsoDataDictionaryIdentifier.MinimumMassPerMassApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumMassPerMassApplicationRate, "Minimum Mass Per Mass Application Rate", 0.001, 0, Units.g_Kg);

                case (ushort)IsoDataDictionaryIdentifier.MaximumMassPerMassApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumMassPerMassApplicationRate,
                            "Maximum Mass Per Mass Application Rate", 0.001, 0, Units.g_Kg);

                case (ushort)IsoDataDictionaryIdentifier.SetpointVolumePerMassApplicationRate:
                    // Volume-per-mass rates use 0.000001 L/kg, following the same pattern of
                    // setpoint, actual, default, minimum and maximum.
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointVolumePerMassApplicationRate,
                            "Setpoint Volume Per Mass Application Rate", 0.000001, 0, Units.L_Kg);

                case (ushort)IsoDataDictionaryIdentifier.ActualVolumePerMassApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualVolumePerMassApplicationRate, "Actual Volume Per Mass Application Rate", 0.000001, 0, Units.L_Kg, SensorType.AppliedRate, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultVolumePerMassApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultVolumePerMassApplicationRate,
                            "Default Volume Per Mass Application Rate", 0.000001, 0, Units.L_Kg);

                case (ushort)IsoDataDictionaryIdentifier.MinimumVolumePerMassApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumVolumePerMassApplicationRate,
                            "Minimum Volume Per Mass Application Rate", 0.000001, 0, Units.L_Kg);

                case (ushort)IsoDataDictionaryIdentifier.MaximumVolumePerMassApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumVolumePerMassApplicationRate,
                            "Maximum Volume Per Mass Application Rate", 0.000001, 0, Units.L_Kg);

                case (ushort)IsoDataDictionaryIdentifier.SetpointVolumePerTimeApplicationRate:
                    // Volume-per-time rates use 0.000001 L/s, so a raw 500000 reads as 0.5 L/s.
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointVolumePerTimeApplicationRate,
                            "Setpoint Volume Per Time Application Rate", 0.000001, 0, Units.L_s);

                case (ushort)IsoDataDictionaryIdentifier.ActualVolumePerTimeApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualVolumePerTimeApplicationRate,
                            "Actual Volume Per Time Application Rate", 0.000001, 0, Units.L_s,
                            SensorType.AppliedRate, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultVolumePerTimeApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultVolumePerTimeApplicationRate,
                            "Default Volume Per Time Application Rate", 0.000001, 0, Units.L_s);

                case (ushort)IsoDataDictionaryIdentifier.MinimumVolumePerTimeApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumVolumePerTimeApplicationRate,
                            "Minimum Volume Per Time Application Rate", 0.000001, 0, Units.L_s);

                case (ushort)IsoDataDictionaryIdentifier.MaximumVolumePerTimeApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumVolumePerTimeApplicationRate,
                            "Maximum Volume Per Time Application Rate", 0.000001, 0, Units.L_s);

                case (ushort)IsoDataDictionaryIdentifier.SetpointMassPerTimeApplicationRate:
                    // Mass-per-time rates use 0.000001 kg/s, and only the actual value is tagged
                    // as an applied rate.
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointMassPerTimeApplicationRate,
                            "Setpoint Mass Per Time Application Rate", 0.000001, 0, Units.Kg_s);

                case (ushort)IsoDataDictionaryIdentifier.ActualMassPerTimeApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualMassPerTimeApplicationRate, "Actual Mass Per Time Application Rate", 0.000001, 0, Units.Kg_s, SensorType.AppliedRate, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultMassPerTimeApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultMassPerTimeApplicationRate,
                            "Default Mass Per Time Application Rate", 0.000001, 0, Units.Kg_s);

                case (ushort)IsoDataDictionaryIdentifier.MinimumMassPerTimeApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumMassPerTimeApplicationRate,
                            "Minimum Mass Per Time Application Rate", 0.000001, 0, Units.Kg_s);

                case (ushort)IsoDataDictionaryIdentifier.MaximumMassPerTimeApplicationRate:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumMassPerTimeApplicationRate,
                            "Maximum Mass Per Time Application Rate", 0.000001, 0, Units.Kg_s);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCountPerTimeApplicationRate:
                    // Count-per-time rates use 0.001 count/s, so a raw 1500 reads as 1.5 per
                    // second.
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCountPerTimeApplicationRate,
                            "Setpoint Count Per Time Application Rate", 0.001, 0, Units.count_s);

                case (ushort)IsoDataDictionaryIdentifier.ActualCountPerTimeApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCountPerTimeApplicationRate, "Actual Count Per Time Application Rate", 0.001, 0, Units.count_s, SensorType.AppliedRate, EntityType.ActualRate);

                case (ushort)IsoDataDictionaryIdentifier.DefaultCountPerTimeApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultCountPerTimeApplicationRate, "Default Count Per Time Application Rate", 0.001, 0, Units.count_s);

                case (ushort)IsoDataDictionaryIdentifier.MinimumCountPerTimeApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumCountPerTimeApplicationRate, "Minimum Count Per Time Application Rate", 0.001, 0, Units.count_s);

                case (ushort)IsoDataDictionaryIdentifier.MaximumCountPerTimeApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumCountPerTimeApplicationRate, "Maximum Count Per Time Application Rate", 0.001, 0, Units.count_s);

                case (ushort)IsoDataDictionaryIdentifier.SetpointTillageDepth:
                    // Tillage depth and the depth and height groups that follow all use 0.001 m
                    // with no sensor tag, so a raw 50 reads as 0.05 m.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointTillageDepth, "Setpoint Tillage Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualTillageDepth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualTillageDepth, "Actual Tillage Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.DefaultTillageDepth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultTillageDepth, "Default Tillage Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MinimumTillageDepth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumTillageDepth, "Minimum Tillage Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumTillageDepth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumTillageDepth, "Maximum Tillage Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.SetpointSeedingDepth:
                    // Seeding depths share the millimetre-to-metre scale. None of the five carries
                    // a range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointSeedingDepth, "Setpoint Seeding Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualSeedingDepth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSeedingDepth, "Actual Seeding Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.DefaultSeedingDepth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultSeedingDepth, "Default Seeding Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MinimumSeedingDepth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumSeedingDepth, "Minimum Seeding Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumSeedingDepth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumSeedingDepth, "Maximum Seeding Depth", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.SetpointWorkingHeight:
                    // Working height follows the same five-entry pattern at 0.001 m.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointWorkingHeight, "Setpoint Working Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualWorkingHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualWorkingHeight, "Actual Working Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.DefaultWorkingHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultWorkingHeight, "Default Working Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MinimumWorkingHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumWorkingHeight, "Minimum Working Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumWorkingHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumWorkingHeight, "Maximum Working Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.SetpointWorkingWidth:
                    // Among the working-width entries, only the actual width is tagged Width for
                    // both sensor and entity type.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointWorkingWidth, "Setpoint Working Width", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualWorkingWidth:
                    // Code that searches by EntityType.Width finds this actual value only.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualWorkingWidth, "Actual Working Width", 0.001, 0, Units.m, SensorType.Width, EntityType.Width);

                case (ushort)IsoDataDictionaryIdentifier.DefaultWorkingWidth:
                    // Both the default and the maximum width carry EntityType.MaximumWidth, so a
                    // search for that type can match either DDI.
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultWorkingWidth,
                            "Default Working Width", 0.001, 0, Units.m, SensorType.UNKNOWN,
                            EntityType.MaximumWidth);

                case (ushort)IsoDataDictionaryIdentifier.MinimumWorkingWidth:
                    // The minimum width has no entity tag and falls back to the constructor's
                    // defaults.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumWorkingWidth, "Minimum Working Width", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumWorkingWidth:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumWorkingWidth,
                            "Maximum Working Width", 0.001, 0, Units.m, SensorType.UNKNOWN,
                            EntityType.MaximumWidth);

                case (ushort)IsoDataDictionaryIdentifier.SetpointVolumeContent:
                    // The entries that pass SensorType.UNKNOWN and EntityType.None explicitly are
                    // built the same way as the shorter calls that omit those arguments. Only the
                    // entries that also pass a minimum or maximum set a range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointVolumeContent, "Setpoint Volume Content", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.None);

                // The actual content entries use the shorter constructor form, with the same 0.001
                // scale as the setpoint and maximum entries.
                case (ushort)IsoDataDictionaryIdentifier.ActualVolumeContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualVolumeContent, "Actual Volume Content", 0.001, 0, Units.L);

                case (ushort)IsoDataDictionaryIdentifier.MaximumVolumeContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumVolumeContent, "Maximum Volume Content", 0.001, 0, Units.L,
                        SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.SetpointMassContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointMassContent, "Setpoint Mass Content", 0.001, 0, Units.Kg, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.ActualMassContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualMassContent, "Actual Mass Content", 0.001, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.MaximumMassContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumMassContent, "Maximum Mass Content", 0.001, 0, Units.Kg, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCountContent:
                    // Count contents use scale 1, so raw values are whole counts.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCountContent, "Setpoint Count Content", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.ActualCountContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCountContent, "Actual Count Content", 1, 0, Units.count);

                case (ushort)IsoDataDictionaryIdentifier.MaximumCountContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumCountContent, "Maximum Count Content", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.ApplicationTotalVolume:
                    // Application totals use scale 1 in L, kg or count, so a raw 250 reads as 250
                    // L.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ApplicationTotalVolume, "Application Total Volume", 1, 0, Units.L);

                case (ushort)IsoDataDictionaryIdentifier.ApplicationTotalMass:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ApplicationTotalMass,
                            "Application Total Mass", 1, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.ApplicationTotalCount:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ApplicationTotalCount, "Application Total Count", 1, 0, Units.count);

                case (ushort)IsoDataDictionaryIdentifier.VolumePerAreaYield:
                    // Volume-per-area yield uses 0.001 L/m², a coarser scale than the 1/100000000
                    // used by the application-rate entries above.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.VolumePerAreaYield, "Volume Per Area Yield", 0.001, 0, Units.L_m2);

                case (ushort)IsoDataDictionaryIdentifier.MassPerAreaYield:
                    // Mass-per-area yield is the only yield entry typed MassYield, at 0.000001
                    // kg/m².
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MassPerAreaYield, "Mass Per Area Yield", 0.000001, 0, Units.Kg_m2, SensorType.MassYield, EntityType.MassYield);

                case (ushort)IsoDataDictionaryIdentifier.CountPerAreaYield:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CountPerAreaYield, "Count Per Area Yield", 0.001, 0, Units.count_m2);

                case (ushort)IsoDataDictionaryIdentifier.VolumePerTimeYield:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.VolumePerTimeYield, "Volume Per Time Yield", 0.001, 0, Units.L_s);

                case (ushort)IsoDataDictionaryIdentifier.MassPerTimeYield:
                    // Mass-per-time yield is tagged GrainFlow for both the sensor and the entity
                    // type, at 0.000001 kg/s. A raw 3000000 reads as 3 kg/s.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MassPerTimeYield, "Mass Per Time Yield", 0.000001, 0, Units.Kg_s, SensorType.GrainFlow, EntityType.GrainFlow);

                case (ushort)IsoDataDictionaryIdentifier.CountPerTimeYield:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CountPerTimeYield, "Count Per Time Yield", 0.001, 0, Units.count_s);

                case (ushort)IsoDataDictionaryIdentifier.YieldTotalVolume:
                    // Yield totals use scale 1 with units L, kg and count, and carry no tags.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YieldTotalVolume, "Yield Total Volume", 1, 0, Units.L);

                case (ushort)IsoDataDictionaryIdentifier.YieldTotalMass:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YieldTotalMass, "Yield Total Mass", 1, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.YieldTotalCount:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YieldTotalCount, "Yield Total Count", 1, 0, Units.count);

                case (ushort)IsoDataDictionaryIdentifier.VolumePerAreaCropLoss:
                    // Crop-loss rates mirror the yield scales (0.001 for volume and count,
                    // 0.000001 for mass) and carry no tags.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.VolumePerAreaCropLoss, "Volume Per Area Crop Loss", 0.001, 0, Units.L_m2);

                case (ushort)IsoDataDictionaryIdentifier.MassPerAreaCropLoss:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MassPerAreaCropLoss, "Mass Per Area Crop Loss", 0.000001, 0, Units.Kg_m2);

                case (ushort)IsoDataDictionaryIdentifier.CountPerAreaCropLoss:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CountPerAreaCropLoss, "Count Per Area Crop Loss", 0.001, 0, Units.count_m2);

                case (ushort)IsoDataDictionaryIdentifier.VolumePerTimeCropLoss:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.VolumePerTimeCropLoss, "Volume Per Time Crop Loss", 0.001, 0, Units.L_s);

                case (ushort)IsoDataDictionaryIdentifier.MassPerTimeCropLoss:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MassPerTimeCropLoss, "Mass Per Time Crop Loss", 0.000001, 0, Units.Kg_s);

                case (ushort)IsoDataDictionaryIdentifier.CountPerTimeCropLoss:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CountPerTimeCropLoss, "Count Per Time Crop Loss", 0.001, 0, Units.count_s);

                case (ushort)IsoDataDictionaryIdentifier.PercentageCropLoss:
                    // Percentages in this table mostly use 0.0001, so a raw 125000 reads as 12.5
                    // in Units.Per.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PercentageCropLoss, "Percentage Crop Loss", 0.0001, 0, Units.Per);




                case (ushort)IsoDataDictionaryIdentifier.CropMoisture:
                    // Crop moisture is the one crop-quality entry tagged GrainMoisture.
                    // Contamination, just after it, has the same scale but no tags.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CropMoisture, "Crop Moisture", 0.0001, 0, Units.Per, SensorType.GrainMoisture, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.CropContamination:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CropContamination, "Crop Contamination", 0.0001, 0, Units.Per);

                case (ushort)IsoDataDictionaryIdentifier.SetpointBaleWidth:
                    // Bale width and bale height follow the five-entry pattern at 0.001 m with no
                    // tags.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointBaleWidth, "Setpoint Bale Width", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualBaleWidth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualBaleWidth, "Actual Bale Width", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.DefaultBaleWidth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultBaleWidth, "Default Bale Width", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MinimumBaleWidth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumBaleWidth, "Minimum Bale Width", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumBaleWidth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumBaleWidth, "Maximum Bale Width", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.SetpointBaleHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointBaleHeight, "Setpoint Bale Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualBaleHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualBaleHeight, "Actual Bale Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.DefaultBaleHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultBaleHeight, "Default Bale Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MinimumBaleHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumBaleHeight, "Minimum Bale Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumBaleHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumBaleHeight, "Maximum Bale Height", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.SetpointBaleSize:
                    // Only the setpoint and actual bale size carry sensor tags, BaleTargetLength
                    // and BaleActualLength. Both use EntityType.Sensor.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointBaleSize, "Setpoint Bale Size", 0.001, 0, Units.m, SensorType.BaleTargetLength, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.ActualBaleSize:
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualBaleSize,
                            "Actual Bale Size", 0.001, 0, Units.m, SensorType.BaleActualLength,
                            EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.DefaultBaleSize:
                    // The default, minimum and maximum bale sizes use the short form with no tags.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultBaleSize, "Default Bale Size", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MinimumBaleSize:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumBaleSize, "Minimum Bale Size", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumBaleSize:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumBaleSize, "Maximum Bale Size", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.TotalArea:
                    // Total area uses 1 m² per unit. Distances use 0.001 m and times use 1 s, and
                    // all of them are tagged UNKNOWN with EntityType.None.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalArea, "Total Area", 1, 0, Units.m2, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.EffectiveTotalDistance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.EffectiveTotalDistance, "Effective Total Distance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.IneffectiveTotalDistance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.IneffectiveTotalDistance, "Ineffective Total Distance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.EffectiveTotalTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.EffectiveTotalTime, "Effective Total Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.IneffectiveTotalTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.IneffectiveTotalTime, "Ineffective Total Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.ProductDensityMassPerVolume:
                    // Only the mass-per-volume density carries EntityType.ProductDensity, at
                    // 0.000001 kg/m³.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ProductDensityMassPerVolume, "Product Density Mass Per Volume", 0.000001, 0, Units.Kg_m3, SensorType.UNKNOWN, EntityType.ProductDensity);

                case (ushort)IsoDataDictionaryIdentifier.ProductDensityMassPerCount:
                    // Mass-per-count density uses 0.001 kg per count. The volume-per-count entry
                    // after it uses scale 1 and EntityType.Sensor.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ProductDensityMassPerCount, "Product Density Mass Per Count", 0.001, 0, Units.Kg_count);

                case (ushort)IsoDataDictionaryIdentifier.ProductDensityVolumePerCount:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ProductDensityVolumePerCount, "Product Density Volume Per Count", 1, 0, Units.L_count, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveScalingExtend:
                    // The auxiliary valve entries pass only a minimum, int.MinValue, as the eighth
                    // argument. The maximum is left to the constructor's default.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveScalingExtend, "Auxiliary Valve Scaling Extend", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveScalingRetract:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveScalingRetract, "Auxiliary Valve Scaling Retract", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveRampExtendUp:
                    // The four ramp times use 0.001 s per raw unit, so a raw 1500 reads as 1.5 s.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveRampExtendUp, "Auxiliary Valve Ramp Extend Up", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveRampExtendDown:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveRampExtendDown, "Auxiliary Valve Ramp Extend Down", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveRampRetractUp:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveRampRetractUp, "Auxiliary Valve Ramp Retract Up", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveRampRetractDown:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveRampRetractDown, "Auxiliary Valve Ramp Retract Down", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveFloatThreshold:
                    // The float threshold shares the 0.1 percent scale of the two scaling entries,
                    // so a raw 500 reads as 50.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveFloatThreshold, "Auxiliary Valve Float Threshold", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveProgressivityExtend:
                    // Progressivity and port inversion are unitless at scale 1. They also pass
                    // only the minimum int.MinValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveProgressivityExtend, "Auxiliary Valve Progressivity Extend", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveProgressivityRetract:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveProgressivityRetract, "Auxiliary Valve Progressivity Retract", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.AuxiliaryValveInvertPorts:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AuxiliaryValveInvertPorts, "Auxiliary Valve Invert Ports", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.DeviceElementOffsetX:
                    // Element offsets are signed millimetres (a raw -1500 reads as -1.5 m) and are
                    // tagged OffsetX, OffsetY and OffsetZ so geometry code can find them by entity
                    // type.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DeviceElementOffsetX, "Device Element Offset X", .001, 0, Units.m, SensorType.UNKNOWN, EntityType.OffsetX, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.DeviceElementOffsetY:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DeviceElementOffsetY, "Device Element Offset Y", .001, 0, Units.m, SensorType.UNKNOWN, EntityType.OffsetY, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.DeviceElementOffsetZ:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DeviceElementOffsetZ, "Device Element Offset Z", .001, 0, Units.m, SensorType.UNKNOWN, EntityType.OffsetZ, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.DeviceVolumeCapacity:
                    // The capacity entries use 0.001 for volume and mass and 1 for count, with
                    // EntityType.None.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DeviceVolumeCapacity, "Device Volume Capacity", .001, 0, Units.L, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.DeviceMassCapacity:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DeviceMassCapacity, "Device Mass Capacity", .001, 0, Units.Kg, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.DeviceCountCapacity:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DeviceCountCapacity, "Device Count Capacity", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.PercentageApplicationRateSetpoint:
                    // A setpoint percentage at 0.0001, tagged EntityType.Sensor without a specific
                    // sensor type.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PercentageApplicationRateSetpoint, "Percentage Application Rate Setpoint", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.ActualWorkState:
                    // The work state is limited to raw 0 to 3, a two-bit value, and is the only
                    // entity typed WorkState.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualWorkState, "Actual Work State", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.WorkState, 0, 0x03);

                case (ushort)IsoDataDictionaryIdentifier.PhysicalSetpointTimeLatency:
                    // Both latency entries use 0.001 s and pass only the minimum, int.MinValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PhysicalSetpointTimeLatency, "Physical Setpoint Time Latency", .001, 0, Units.s, SensorType.UNKNOWN, EntityType.None, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.PhysicalActualValueTimeLatency:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PhysicalActualValueTimeLatency, "Physical Actual Value Time Latency", .001, 0, Units.s, SensorType.UNKNOWN, EntityType.None, int.MinValue);

                // Yaw
                case (ushort)IsoDataDictionaryIdentifier.YawAngle:
                    // All three attitude angles share the range -180000 to 180000 at scale 0.001,
                    // so after scaling the bounds become -180 and 180. Yaw has no sensor type,
                    // while roll and pitch have their own.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YawAngle, "Yaw Angle", .001, 0, Units.Rad, SensorType.UNKNOWN, EntityType.Sensor, -180000, 180000);

                // Roll
                case (ushort)IsoDataDictionaryIdentifier.RollAngle:
                    // Roll is tagged RollAngle. Its range and scale are identical to yaw's.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.RollAngle, "Roll Angle", .001, 0, Units.Rad, SensorType.RollAngle, EntityType.Sensor, -180000, 180000);

                // Pitch
                case (ushort)IsoDataDictionaryIdentifier.PitchAngle:
                    // Pitch is tagged PitchAngle, with the same ±180000 raw bounds.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PitchAngle, "Pitch Angle", .001, 0, Units.Rad, SensorType.PitchAngle, EntityType.Sensor, -180000, 180000);

                case (ushort)IsoDataDictionaryIdentifier.LogCount:
                    // The log count has scale 1 and no range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LogCount, "Log Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.TotalFuelConsumption:
                    // Total fuel consumption uses 0.001 L, so a raw 12345 reads as 12.345 L.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalFuelConsumption, "Total Fuel Consumption", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.InstantaneousFuelConsumptionPerTime:
                    // Per-time fuel consumption is tagged FuelUsage for both the sensor and the
                    // entity type, the same sensor type as the PGN fuel entry.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.InstantaneousFuelConsumptionPerTime, "Instantaneous Fuel Consumption per Time", 0.000001, 0, Units.L_s, SensorType.FuelUsage, EntityType.FuelUsage);

                case (ushort)IsoDataDictionaryIdentifier.InstantaneousFuelConsumptionPerArea:
                    // Per-area fuel consumption is tagged FuelEconomy as its sensor, with a
                    // generic Sensor entity type.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.InstantaneousFuelConsumptionPerArea, "Instantaneous Fuel Consumption per Area", 0.000001, 0, Units.L_m2, SensorType.FuelEconomy, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.InstantaneousAreaPerTimeCapacity:
                    // Area-per-time capacity is scaled by 0.0036 into Units.m2_hr and tagged
                    // Productivity.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.InstantaneousAreaPerTimeCapacity, "Instantaneous Area Per Time Capacity", 0.0036, 0, Units.m2_hr, SensorType.Productivity, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.ActualNdvi:
                    // The range is passed as -1 and 1 with scale 0.001, and the unit is UNKNOWN.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualNdvi, "Actual Normalized Difference Vegetative Index (NDVI)", 0.001, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, -1, 1);

                case (ushort)IsoDataDictionaryIdentifier.PhysicalObjectLength:
                    // The physical object dimensions all use 0.001 m with EntityType.None.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PhysicalObjectLength, "Physical Object Length", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.PhysicalObjectWidth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PhysicalObjectWidth, "Physical Object Width", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.PhysicalObjectHeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PhysicalObjectHeight, "Physical Object Height", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.ConnectorType:
                    // The connector type is limited to raw values 0 to 8.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ConnectorType, "Connector Type", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, 8);

                case (ushort)IsoDataDictionaryIdentifier.PrescriptionControlState:
                    // Prescription control and section control states both use the two-bit range 0
                    // to 3 with EntityType.None.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PrescriptionControlState, "Prescription Control State", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, 3);

                case (ushort)IsoDataDictionaryIdentifier.NumberOfSubUnits:
                    // The sub-unit count has scale 1 and no range or unit.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.NumberOfSubUnits, "Number of Sub-Units per Section", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None);

                case (ushort)IsoDataDictionaryIdentifier.SectionControlState:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SectionControlState, "Section Control State", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, 3);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState1To16:
                    // The sixteen actual condensed work state entries, each covering 16 sections,
                    // share EntityType.CondensedWorkState and the full int range. Only the DDI and
                    // the label change from one entry to the next.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState1To16, "Actual Condensed Work State (1-16)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState17To32:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState17To32, "Actual Condensed Work State (17-32)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState33To48:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState33To48, "Actual Condensed Work State (33-48)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState49To64:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState49To64, "Actual Condensed Work State (49-64)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState65To80:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState65To80, "Actual Condensed Work State (65-80)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState81To96:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState81To96, "Actual Condensed Work State (81-96)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState97To112:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState97To112, "Actual Condensed Work State (97-112)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState113To128:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState113To128, "Actual Condensed Work State (113-128)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState129To144:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState129To144, "Actual Condensed Work State (129-144)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState145To160:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState145To160, "Actual Condensed Work State (145-160)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState161To176:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState161To176, "Actual Condensed Work State (161-176)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState177To192:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState177To192, "Actual Condensed Work State (177-192)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState193To208:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState193To208, "Actual Condensed Work State (193-208)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState209To224:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState209To224, "Actual Condensed Work State (209-224)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState225To240:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState225To240, "Actual Condensed Work State (225-240)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState241To256:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCondensedWorkState241To256, "Actual Condensed Work State (241-256)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.CondensedWorkState, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualLengthOfCut:
                    // Actual length of cut uses 0.001 m. The setpoint, minimum and maximum
                    // length-of-cut entries further down use 0.000001 m.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualLengthOfCut, "Actual Length of Cut", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.ElementTypeInstance:
                    // The instance range is capped at 65533.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ElementTypeInstance,
                        "Element Type Instance", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, 65533);

                case (ushort)IsoDataDictionaryIdentifier.ActualCulturalPractice:
                    // Only a minimum of 0 is passed; the maximum is left to the constructor's
                    // default.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCulturalPractice, "Actual Cultural Practice", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0);

                case (ushort)IsoDataDictionaryIdentifier.DeviceReferencePointDrp:
                    // The DRP-to-ground distance is a signed millimetre value with only the
                    // minimum int.MinValue supplied.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DeviceReferencePointDrp, "Device Reference Point (DRP) to Ground distance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue);

                case (ushort)IsoDataDictionaryIdentifier.DryMassPerAreaYield:
                    // Dry-mass yields follow the wet-yield scales: 0.000001 for rates and 1 for
                    // the total.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DryMassPerAreaYield, "Dry Mass Per Area Yield", 0.000001, 0, Units.Kg_m2);

                case (ushort)IsoDataDictionaryIdentifier.DryMassPerTimeYield:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DryMassPerTimeYield, "Dry Mass Per Time Yield", 0.000001, 0, Units.Kg_s);

                case (ushort)IsoDataDictionaryIdentifier.YieldTotalDryMass:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YieldTotalDryMass, "Yield Total Dry Mass", 1, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.ReferenceMoistureForDryMass:
                    // The reference moisture is a percentage at 0.0001 with no tags.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ReferenceMoistureForDryMass, "Reference Moisture For Dry Mass", 0.0001, 0, Units.Per);

                case (ushort)IsoDataDictionaryIdentifier.SeedCottonMassPerAreaYield:
                    // The seed and lint cotton yields use 0.000001 kg/m² or kg/s per unit, with
                    // totals at 1 kg.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SeedCottonMassPerAreaYield, "Seed Cotton Mass Per Area Yield", 0.000001, 0, Units.Kg_m2);

                case (ushort)IsoDataDictionaryIdentifier.LintCottonMassPerAreaYield:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LintCottonMassPerAreaYield, "Lint Cotton Mass Per Area Yield", 0.000001, 0, Units.Kg_m2);

                case (ushort)IsoDataDictionaryIdentifier.SeedCottonMassPerTimeYield:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SeedCottonMassPerTimeYield, "Seed Cotton Mass Per Time Yield", 0.000001, 0, Units.Kg_s);

                case (ushort)IsoDataDictionaryIdentifier.LintCottonMassPerTimeYield:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LintCottonMassPerTimeYield, "Lint Cotton Mass Per Time Yield", 0.000001, 0, Units.Kg_s);

                case (ushort)IsoDataDictionaryIdentifier.YieldTotalSeedCottonMass:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YieldTotalSeedCottonMass, "Yield Total Seed Cotton Mass", 1, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.YieldTotalLintCottonMass:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YieldTotalLintCottonMass, "Yield Total Lint Cotton Mass", 1, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.LintTurnoutPercentage:
                    // Lint turnout is a percentage at 0.0001.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LintTurnoutPercentage, "Lint Turnout Percentage", 0.0001, 0, Units.Per);

                case (ushort)IsoDataDictionaryIdentifier.AmbientTemperature:
                    // Ambient temperature uses 0.001 °C with offset -273.15 over raw 0 to 1000000.
                    // Raw 0 reads as -273.15 °C and raw 293150 as 20 °C.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AmbientTemperature, "Ambient temperature", 0.001, -273.15, Units.C, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.SetpointProductPressure:
                    // Product pressures use 0.1 Pa per unit over the full int range, so a raw
                    // 30000 reads as 3000 Pa.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointProductPressure, "Setpoint Product Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualProductPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualProductPressure, "Actual Product Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumProductPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumProductPressure, "Minimum Product Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumProductPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumProductPressure, "Maximum Product Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointPumpOutputPressure:
                    // Pump output pressures repeat the product pressure layout, four entries at
                    // 0.1 Pa.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointPumpOutputPressure, "Setpoint Pump Output Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualPumpOutputPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualPumpOutputPressure, "Actual Pump Output Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumPumpOutputPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumPumpOutputPressure, "Minimum Pump Output Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumPumpOutputPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumPumpOutputPressure, "Maximum Pump Output Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointTankAgitationPressure:
                    // Tank agitation pressures use the same layout again.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointTankAgitationPressure, "Setpoint Tank Agitation Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualTankAgitationPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualTankAgitationPressure, "Actual Tank Agitation Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumTankAgitationPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumTankAgitationPressure, "Minimum Tank Agitation Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumTankAgitationPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumTankAgitationPressure, "Maximum Tank Agitation Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SectionControlTurnOnTime:
                    // The section control turn on and turn off times use 0.001 s over the full
                    // signed range, with EntityType.None.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SectionControlTurnOnTime, "SC Turn On Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SectionControlTurnOffTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SectionControlTurnOffTime, "SC Turn Off Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.WindSpeed:
                    // Wind speed is limited to raw 0 to 100000000 at 0.001 m/s, which is 0 to
                    // 100000 m/s after scaling. It is tagged WindSpeed.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.WindSpeed, "Wind speed", 0.001, 0, Units.m_s, SensorType.WindSpeed, EntityType.Sensor, 0, 100000000);

                case (ushort)IsoDataDictionaryIdentifier.WindDirection:
                    // The wind direction range 0 to 359 is passed at scale 1 in Units.Rad.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.WindDirection, "Wind direction", 1, 0, Units.Rad, SensorType.UNKNOWN, EntityType.Sensor, 0, 359);

                case (ushort)IsoDataDictionaryIdentifier.AirHumidity:
                    // Humidity is limited to 0 to 100 at scale 1.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AirHumidity, "Air Humidity", 1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, 100);

                case (ushort)IsoDataDictionaryIdentifier.SkyConditions:
                    // Sky conditions accept 0 to uint.MaxValue at scale 1 with no unit.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SkyConditions, "Sky conditions", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleFlakesPerBale:
                    // Entries typed BaleDrop, starting with this one, describe the last finished
                    // bale. This one is tagged BaleSlices and counts 0 to 1000 flakes.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleFlakesPerBale, "Last Bale Flakes per Bale", 1, 0, Units.count, SensorType.BaleSlices, EntityType.BaleDrop, 0, 1000);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleAverageMoisture:
                    // Tagged BaleMoisture and typed BaleDrop, at 0.0001 percent per unit.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleAverageMoisture, "Last Bale Average Moisture", 0.0001, 0, Units.Per, SensorType.BaleMoisture, EntityType.BaleDrop, 0, 100000000);//0-10000%

                case (ushort)IsoDataDictionaryIdentifier.LastBaleAverageStrokesPerFlake:
                    // The strokes per flake share the flake count's 0 to 1000 range but have no
                    // sensor tag.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleAverageStrokesPerFlake, "Last Bale Average Strokes per Flake", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.BaleDrop, 0, 1000);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeBaleCount:
                    // The lifetime bale count has scale 1, is tagged BaleCount, and carries no
                    // range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeBaleCount, "Lifetime Bale Count", 1, 0, Units.count, SensorType.BaleCount, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeWorkingHours:
                    // 0.05 × 3600 evaluates to 180 seconds per raw unit, so a raw 20 reads as 3600
                    // s. The maximum is passed as 210554061.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeWorkingHours, "Lifetime Working Hours", 0.05 * 3600, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, 210554061);

                case (ushort)IsoDataDictionaryIdentifier.ActualBaleHydraulicPressure:
                    // The actual hydraulic pressure is tagged BaleSlicePressure at 1 Pa. The
                    // last-bale average after it is typed BaleDrop instead.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualBaleHydraulicPressure, "Actual Bale Hydraulic Pressure", 1, 0, Units.Pa, SensorType.BaleSlicePressure, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleAverageHydraulicPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleAverageHydraulicPressure, "Last Bale Average Hydraulic Pressure", 1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.BaleDrop);

                case (ushort)IsoDataDictionaryIdentifier.SetpointBaleCompressionPlungerLoad:
                    // The plunger load entries use 0.1 percent over raw 0 to 2000, which is 0 to
                    // 200 after scaling.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointBaleCompressionPlungerLoad, "Setpoint Bale Compression Plunger Load", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, 2000);

                case (ushort)IsoDataDictionaryIdentifier.ActualBaleCompressionPlungerLoad:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualBaleCompressionPlungerLoad, "Actual Bale Compression Plunger Load", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, 2000);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleAverageBaleCompressionPlungerLoad:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleAverageBaleCompressionPlungerLoad, "Last Bale Average Bale Compression Plunger Load", 0.1, 0, Units.Per, SensorType.UNKNOWN, EntityType.BaleDrop, 0, 2000);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleAppliedPreservative:
                    // Preservative uses 0.001 L per unit, so a raw 2500 reads as 2.5 L. Like the
                    // other last-bale entries, it is typed BaleDrop.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleAppliedPreservative, "Last Bale Applied Preservative", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.BaleDrop, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleTagNumber:
                    // The tag number has no unit, is tagged BaleNumber, and ranges from 0 to
                    // Int32.MaxValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleTagNumber, "Last Bale Tag Number", 1, 0, Units.UNKNOWN, SensorType.BaleNumber, EntityType.BaleDrop, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleMass:
                    // The last bale mass uses 0.001 kg per unit and is tagged BaleWeight.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleMass, "Last Bale Mass", 0.001, 0, Units.Kg, SensorType.BaleWeight, EntityType.BaleDrop, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.DeltaT:
                    // Delta T shares the ambient temperature scale, offset and range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DeltaT, "Delta T", 0.001, -273.15, Units.C, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.SetpointWorkingLength:
                    // The working length entries use 0.001 m with no tags or range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointWorkingLength, "Setpoint Working Length", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualWorkingLength:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualWorkingLength, "Actual Working Length", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MinimumWorkingLength:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumWorkingLength, "Minimum Working Length", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumWorkingLength:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumWorkingLength, "Maximum Working Length", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualNetWeight:
                    // Net weights are signed at 0.001 kg over the full int range, so negative raw
                    // values are allowed.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualNetWeight, "Actual Net Weight", 0.001, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.NetWeightState:
                    // The weight state is limited to raw 0 to 3.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.NetWeightState, "Net Weight State", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, 3);

                case (ushort)IsoDataDictionaryIdentifier.SetpointNetWeight:
                    // Named arguments here set the same parameters that earlier entries pass by
                    // position.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointNetWeight, "Setpoint Net Weight", 0.001, 0, unit: Units.Kg, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor, minimum: int.MinValue, maximum: int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualGrossWeight:
                    // The gross weight entries copy the net weight layout: signed, 0.001 kg, full
                    // int range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualGrossWeight, "Actual Gross Weight", 0.001, 0, unit: Units.Kg, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor, minimum: int.MinValue, maximum: int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.GrossWeightState:
                    // The gross weight state, like the net one, is limited to 0 to 3.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.GrossWeightState, "Gross Weight State", 1, 0, unit: Units.UNKNOWN, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor, minimum: 0, maximum: 3);

                case (ushort)IsoDataDictionaryIdentifier.MinimumGrossWeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumGrossWeight, "Minimum Gross Weight", 0.001, 0, unit: Units.Kg, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor, minimum: int.MinValue, maximum: int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumGrossWeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumGrossWeight, "Maximum Gross Weight", 0.001, 0, unit: Units.Kg, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor, minimum: int.MinValue, maximum: int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ThresherEngagementTotalTime:
                    // Thresher engagement time counts whole seconds from 0 to Int32.MaxValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ThresherEngagementTotalTime, "Thresher Engagement Total Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualHeaderWorkingHeightStatus:
                    // The four status entries from here on each use the two-bit range 0 to 3 with
                    // no unit.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualHeaderWorkingHeightStatus, "Actual Header Working Height Status", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, 3);

                case (ushort)IsoDataDictionaryIdentifier.ActualHeaderRotationalSpeedStatus:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualHeaderRotationalSpeedStatus, "Actual Header Rotational Speed Status", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, 3);

                case (ushort)IsoDataDictionaryIdentifier.YieldHoldStatus:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YieldHoldStatus, "Yield Hold Status", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, 3);

                case (ushort)IsoDataDictionaryIdentifier.ActualUnLoadingSystemStatus:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualUnLoadingSystemStatus, "Actual (Un)Loading System Status", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, 3);

                case (ushort)IsoDataDictionaryIdentifier.CropTemperature:
                    // Crop temperature uses the same 0.001 scale, -273.15 offset and 0 to 1000000
                    // range as ambient temperature.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CropTemperature, "Crop Temperature", 0.001, -273.15, Units.C, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.SetpointSieveClearance:
                    // Clearance entries use 0.001 m over 0 to int.MaxValue. In each group only the
                    // actual value has a specific sensor type.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointSieveClearance, "Setpoint Sieve Clearance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualSieveClearance:
                    // Tagged SieveClearance, so a raw 12 reads as 0.012 m.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSieveClearance, "Actual Sieve Clearance", 0.001, 0, Units.m, SensorType.SieveClearance, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumSieveClearance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumSieveClearance, "Minimum Sieve Clearance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumSieveClearance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumSieveClearance, "Maximum Sieve Clearance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointChafferClearance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointChafferClearance, "Setpoint Chaffer Clearance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualChafferClearance:
                    // The actual chaffer clearance is the only chaffer entry tagged
                    // ChafferClearance.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualChafferClearance, "Actual Chaffer Clearance", 0.001, 0, Units.m, SensorType.ChafferClearance, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumChafferClearance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumChafferClearance, "Minimum Chaffer Clearance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumChafferClearance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumChafferClearance, "Maximum Chaffer Clearance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointConcaveClearance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointConcaveClearance, "Setpoint Concave Clearance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualConcaveClearance:
                    // The actual concave clearance is the only concave entry tagged
                    // ConcaveClearance.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualConcaveClearance, "Actual Concave Clearance", 0.001, 0, Units.m, SensorType.ConcaveClearance, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumConcaveClearance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumConcaveClearance, "Minimum Concave Clearance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumConcaveClearance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumConcaveClearance, "Maximum Concave Clearance", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointSeparationFanRotationalSpeed:
                    // Separation fan speeds are scaled by 0.06 into Units.rpm over 0 to
                    // int.MaxValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointSeparationFanRotationalSpeed, "Setpoint Separation Fan Rotational Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualSeparationFanRotationalSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSeparationFanRotationalSpeed, "Actual Separation Fan Rotational Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumSeparationFanRotationalSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumSeparationFanRotationalSpeed, "Minimum Separation Fan Rotational Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumSeparationFanRotationalSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumSeparationFanRotationalSpeed, "Maximum Separation Fan Rotational Speed", 0.06, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);


                case (ushort)IsoDataDictionaryIdentifier.HydraulicOilTemperature:
                    // Hydraulic oil temperature has the -273.15 offset at 0.001 but a wider raw
                    // maximum, 2000000, which gives 1726.85 °C at the top.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.HydraulicOilTemperature, "Hydraulic Oil Temperature", 0.001, -273.15, Units.C, SensorType.UNKNOWN, EntityType.Sensor, 0, 2000000);

                case (ushort)IsoDataDictionaryIdentifier.YieldLagIgnoreTime:
                    // The lag and lead ignore times use 0.001 s from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YieldLagIgnoreTime, "Yield Lag Ignore Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.YieldLeadIgnoreTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.YieldLeadIgnoreTime, "Yield Lead Ignore Time", 0.001, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.AverageYieldMassPerTime:
                    // The average yield and moisture entries use the same scales as their
                    // instantaneous counterparts, but with a 0 to int.MaxValue range and no
                    // specific sensor type.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageYieldMassPerTime, "Average Yield Mass Per Time", 0.000001, 0, Units.Kg_s, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.AverageCropMoisture:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageCropMoisture, "Average Crop Moisture", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.AverageYieldMassPerArea:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageYieldMassPerArea, "Average Yield Mass Per Area", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ConnectorPivotXOffset:
                    // The connector pivot offset is a signed 0.001 m value.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ConnectorPivotXOffset, "Connector Pivot X-Offset", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.RemainingArea:
                    // Remaining area counts whole m² from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.RemainingArea, "Remaining Area", 1, 0, Units.m2, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeApplicationTotalMass:
                    // Lifetime totals use scale 1 with a range from 0 to the int maximum. The
                    // int.MaxValue and Int32.MaxValue spellings name the same value.
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeApplicationTotalMass,
                            "Lifetime Application Total Mass", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeApplicationTotalCount:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeApplicationTotalCount, "Lifetime Application Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalVolume:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalVolume, "Lifetime Yield Total Volume", 1, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalMass:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalMass, "Lifetime Yield Total Mass", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalCount:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalCount,
                        "Lifetime Yield Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeTotalArea:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeTotalArea, "Lifetime Total Area", 1, 0, Units.m2, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeTotalDistance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeTotalDistance, "Lifetime Total Distance", 1, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeIneffectiveTotalDistance:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeIneffectiveTotalDistance,
                        "Lifetime Ineffective Total Distance", 1, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeEffectiveTotalTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeEffectiveTotalTime, "Lifetime Effective Total Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeIneffectiveTotalTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeIneffectiveTotalTime, "Lifetime Ineffective Total Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeFuelConsumption:
                    // Lifetime fuel consumption counts 0.5 L per raw unit, so a raw 2000 reads as
                    // 1000 L.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeFuelConsumption, "Lifetime Fuel Consumption", 0.5, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeAverageFuelConsumptionPerTime:
                    // The lifetime average per-time rate uses 0.000001 L/s from 0 to int.MaxValue.
                    return
                        new TaskDataEntity(
                            (ushort)IsoDataDictionaryIdentifier.LifetimeAverageFuelConsumptionPerTime,
                            "Lifetime Average Fuel Consumption per Time", 0.000001, 0,
                            Units.L_s, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeAverageFuelConsumptionPerArea:
                    // Only a minimum of 0 is passed here. The maximum is left to the constructor's
                    // default.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeAverageFuelConsumptionPerArea,
                        "Lifetime Average Fuel Consumption per Area", 0.000001, 0, Units.L_m2, SensorType.UNKNOWN, EntityType.Sensor, 0);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalDryMass:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalDryMass, "Lifetime Yield Total Dry Mass", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalSeedCottonMass:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalSeedCottonMass, "Lifetime Yield Total Seed Cotton Mass", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalLintCottonMass:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeYieldTotalLintCottonMass, "Lifetime Yield Total Lint Cotton Mass", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeThreshingEngagementTotalTime:
                    // Lifetime threshing engagement time is counted in whole seconds.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeThreshingEngagementTotalTime, "Lifetime Threshing Engagement Total Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.PrecutTotalCount:
                    // The precut and uncut counts, session and lifetime alike, use scale 1 from 0
                    // to int.MaxValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.PrecutTotalCount, "Precut Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.UncutTotalCount:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.UncutTotalCount, "Uncut Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimePrecutTotalCount:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimePrecutTotalCount, "Lifetime Precut Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeUncutTotalCount:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeUncutTotalCount, "Lifetime Uncut Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointWorkState:
                    // The setpoint work state matches the actual work state's 0 to 3 range, but is
                    // typed Sensor rather than WorkState.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointWorkState, "Setpoint Work State", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, 3);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState1To16:
                    // The setpoint condensed work states use 0 to uint.MaxValue and
                    // EntityType.None. They differ from the actual condensed entries, which use
                    // the full int range and CondensedWorkState.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState1To16, "Setpoint Condensed Work State (1-16)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState17To32:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState17To32, "Setpoint Condensed Work State (17-32)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState33To48:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState33To48, "Setpoint Condensed Work State (33-48)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState49To64:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState49To64, "Setpoint Condensed Work State (49-64)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState65To80:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState65To80, "Setpoint Condensed Work State (65-80)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState81To96:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState81To96, "Setpoint Condensed Work State (81-96)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState97To112:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState97To112, "Setpoint Condensed Work State (97-112)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState113To128:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState113To128, "Setpoint Condensed Work State (113-128)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState129To144:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState129To144, "Setpoint Condensed Work State (129-144)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState145To160:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState145To160, "Setpoint Condensed Work State (145-160)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState161To176:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState161To176, "Setpoint Condensed Work State (161-176)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState177To192:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState177To192, "Setpoint Condensed Work State (177-192)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState193To208:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState193To208, "Setpoint Condensed Work State (193-208)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState209To224:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState209To224, "Setpoint Condensed Work State (209-224)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState225To240:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState225To240, "Setpoint Condensed Work State (225-240)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState241To256:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCondensedWorkState241To256, "Setpoint Condensed Work State (241-256)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.TrueRotationPointXOffset:
                    // The true rotation point offsets are signed 0.001 m values, like the
                    // connector pivot offset.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TrueRotationPointXOffset, "True Rotation Point X-Offset", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.TrueRotationPointYOffset:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TrueRotationPointYOffset, "True Rotation Point Y-Offset", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualPercentageApplicationRate:
                    // The actual, minimum and maximum percentage application rates use 0.0001 from
                    // 0 to Int32.MaxValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualPercentageApplicationRate, "Actual Percentage Application Rate", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumPercentageApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumPercentageApplicationRate, "Minimum Percentage Application Rate", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumPercentageApplicationRate:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumPercentageApplicationRate, "Maximum Percentage Application Rate", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.RelativeYieldPotential:
                    // The relative yield potential entries follow the same percentage layout.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.RelativeYieldPotential, "Relative Yield Potential", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumRelativeYieldPotential:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumRelativeYieldPotential, "Minimum Relative Yield Potential", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumRelativeYieldPotential:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumRelativeYieldPotential, "Maximum Relative Yield Potential", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualPercentageCropDryMatter:
                    // Actual dry matter is tagged DryMatter for both the sensor and the entity
                    // type. The average after it has no specific tags.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualPercentageCropDryMatter, "Actual Percentage Crop Dry Matter", 0.0001, 0, Units.Per, SensorType.DryMatter, EntityType.DryMatter, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.AveragePercentageCropDryMatter:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AveragePercentageCropDryMatter, "Average Percentage Crop Dry Matter", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.EffectiveTotalFuelConsumption:
                    // The effective and ineffective fuel totals use 0.001 L with EntityType.None.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.EffectiveTotalFuelConsumption, "Effective Total Fuel Consumption", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.None, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.IneffectiveTotalFuelConsumption:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.IneffectiveTotalFuelConsumption, "Ineffective Total Fuel Consumption", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.None, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.EffectiveTotalDieselExhaustFluidConsumption:
                    // The diesel exhaust fluid totals repeat that layout.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.EffectiveTotalDieselExhaustFluidConsumption, "Effective Total Diesel Exhaust Fluid Consumption", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.None, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.IneffectiveTotalDieselExhaustFluidConsumption:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.IneffectiveTotalDieselExhaustFluidConsumption, "Ineffective Total Diesel Exhaust Fluid Consumption", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.None, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastLoadedWeight:
                    // The last loaded and unloaded weights use 0.001 kg from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastLoadedWeight, "Last Loaded Weight", 0.001, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastUnloadedWeight:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastUnloadedWeight, "Last Unloaded Weight", 0.001, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LoadIdentificationNumber:
                    // The load identification number ranges up to uint.MaxValue, while the unload
                    // number just below it stops at int.MaxValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LoadIdentificationNumber, "Load Identification Number", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.UnloadIdentificationNumber:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.UnloadIdentificationNumber, "Unload Identification Number", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ChopperEngagementTotalTime:
                    // Chopper engagement time counts whole seconds.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ChopperEngagementTotalTime, "Chopper Engagement Total Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualRelativeConnectorAngle:
                    // The relative connector angle shares the ±180000 raw range and 0.001 scale
                    // used by the attitude angles.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualRelativeConnectorAngle, "Actual relative connector angle", 0.001, 0, Units.Rad, SensorType.UNKNOWN, EntityType.Sensor, -180000, 180000);

                case (ushort)IsoDataDictionaryIdentifier.SetpointLengthOfCut:
                    // The setpoint, minimum and maximum length of cut use 0.000001 m, a finer
                    // scale than the actual length of cut entry.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointLengthOfCut, "Setpoint Length of Cut", 0.000001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MinimumLengthOfCut:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumLengthOfCut, "Minimum length of cut", 0.000001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumLengthOfCut:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumLengthOfCut, "Maximum length of cut", 0.000001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.SetpointBaleHydraulicPressure:
                    // Bale hydraulic pressure setpoints and limits use 1 Pa with no range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointBaleHydraulicPressure, "Setpoint Bale Hydraulic Pressure", 1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.MinimumBaleHydraulicPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumBaleHydraulicPressure, "Minimum Bale Hydraulic Pressure", 1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.MaximumBaleHydraulicPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumBaleHydraulicPressure, "Maximum Bale Hydraulic Pressure", 1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.SetpointFlakeSize:
                    // Flake size limits use 0.001 m over raw 0 to 1000, which is 0 to 1 m after
                    // scaling.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointFlakeSize, "Setpoint Flake Size", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000);

                case (ushort)IsoDataDictionaryIdentifier.MinimumFlakeSize:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumFlakeSize, "Minimum Flake Size", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000);

                case (ushort)IsoDataDictionaryIdentifier.MaximumFlakeSize:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumFlakeSize, "Maximum Flake Size", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000);

                case (ushort)IsoDataDictionaryIdentifier.SetpointNumberOfSubbales:
                    // The subbale counts use scale 1 with no range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointNumberOfSubbales, "Setpoint Number of Subbales", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);
                case (ushort)IsoDataDictionaryIdentifier.LastBaleNumberOfSubbales:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleNumberOfSubbales, "Last Bale Number of Subbales", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.SetpointEngineSpeed:
                    // Engine speed DDIs use 0.0001 rpm per unit, so a raw 15000000 reads as 1500
                    // rpm. This scale differs from the 0.125 rpm PGN engine speed entry.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointEngineSpeed, "Setpoint Engine Speed", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.ActualEngineSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualEngineSpeed, "Actual Engine Speed", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.MinimumEngineSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumEngineSpeed, "Minimum Engine Speed", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.MaximumEngineSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumEngineSpeed, "Maximum Engine Speed", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.DieselExhaustFluidTankPercentageLevel:
                    // The diesel exhaust fluid tank level uses 0.01 percent over 0 to 10000, which
                    // is 0 to 100 after scaling.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DieselExhaustFluidTankPercentageLevel, "Diesel Exhaust Fluid Tank Percentage Level", 0.01, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, 10000);

                case (ushort)IsoDataDictionaryIdentifier.MaximumDieselExhaustFluidTankContent:
                    // Maximum tank contents use 0.001 L from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumDieselExhaustFluidTankContent, "Maximum Diesel Exhaust Fluid Tank Content", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumFuelTankContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumFuelTankContent, "Maximum Fuel Tank Content", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.FuelPercentageLevel:
                    // The fuel level uses the same 0.01 scale as the diesel exhaust fluid level,
                    // but its range runs to Int32.MaxValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.FuelPercentageLevel, "Fuel Percentage Level", 0.01, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.TotalEngineHours:
                    // Total engine hours are scaled by 1.388894025e-05 into seconds, with a range.
                    // The lifetime entry below uses 2.77778e-05 and passes no range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalEngineHours, "Total Engine Hours", 1.388894025e-05, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeEngineHours:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeEngineHours, "Lifetime Engine Hours", 2.77778e-05, 0, Units.s);

                case (ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdByte14:
                    // The four partner ID entries each hold 4 bytes of the 16-byte ID, as raw
                    // values at scale 1.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdByte14, "Last Event Partner ID (Byte 1-4)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdByte58:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdByte58, "Last Event Partner ID (Byte 5-8)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdByte912:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdByte912, "Last Event Partner ID (Byte 9-12)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdByte1316:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdByte1316, "Last Event Partner ID (Byte 13-16)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdType:
                    // The ID type, manufacturer code and device class entries are raw values at
                    // scale 1 with no unit or range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdType, "Last Event Partner ID Type", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdManufacturerIdCode:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdManufacturerIdCode, "Last Event Partner ID Manufacturer ID Code", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdDeviceClass:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastEventPartnerIdDeviceClass, "Last Event Partner ID Device Class", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.SetpointEngineTorque:
                    // Engine torque entries use 0.001 percent from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointEngineTorque, "Setpoint Engine Torque", .001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualEngineTorque:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualEngineTorque, "Actual Engine Torque", .001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumEngineTorque:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumEngineTorque, "Minimum Engine Torque", .001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumEngineTorque:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumEngineTorque, "Maximum Engine Torque", .001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointSwathingWidth:
                    // Setpoint and actual swathing width pass sensor and entity tags. The minimum
                    // and maximum below use the short form.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointSwathingWidth, "Setpoint Swathing Width", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.ActualSwathingWidth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSwathingWidth, "Actual Swathing Width", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.MinimumSwathingWidth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumSwathingWidth, "Minimum Swathing Width", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.MaximumSwathingWidth:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumSwathingWidth, "Maximum Swathing Width", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.NozzleDriftReduction:
                    // Nozzle drift reduction uses 0.0001 percent over raw 0 to 100.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.NozzleDriftReduction, "Nozzle Drift Reduction", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, 100);

                case (ushort)IsoDataDictionaryIdentifier.FunctionType:
                    // The function type is a raw value from 0 to Int32.MaxValue with
                    // EntityType.None.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.FunctionType, "Function Type", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ApplicationTotalVolumeMl:
                    // A raw value in millilitres becomes litres through the 0.001 scale, so a raw
                    // 2500 reads as 2.5 L.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ApplicationTotalVolumeMl, "Application Total Volume in milliliter", 0.001, 0, Units.L);

                case (ushort)IsoDataDictionaryIdentifier.ApplicationTotalMassGm:
                    // A raw value in grams becomes kilograms through the 0.001 scale.
                    return
                        new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ApplicationTotalMassGm,
                            "Application Total Mass in gram", 0.001, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.TotalApplicationOfNitrogen:
                    // The nitrogen, ammonium, phosphor and potassium totals use 0.001 kg, while
                    // dry matter uses 1 kg.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalApplicationOfNitrogen,
                        "Total Application of Nitrogen", 0.001, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.TotalApplicationOfAmmonium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalApplicationOfAmmonium,
                        "Total Application of Ammonium", 0.001, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.TotalApplicationOfPhosphor:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalApplicationOfPhosphor,
                        "Total Application of Phosphor", 0.001, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.TotalApplicationOfPotassium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalApplicationOfPotassium,
                        "Total Application of Potassium", 0.001, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.TotalApplicationOfDryMatter:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalApplicationOfDryMatter,
                        "Total Application of Dry Matter", 1, 0, Units.Kg);

                case (ushort)IsoDataDictionaryIdentifier.AverageDryYieldMassPerTime:
                    // The average dry yield entries use 0.000001 kg/s or kg/m² from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageDryYieldMassPerTime, "Average Dry Yield Mass Per Time", 0.000001, 0, Units.Kg_s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.AverageDryYieldMassPerArea:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageDryYieldMassPerArea, "Average Dry Yield Mass Per Area", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleSize:
                    // Tagged BaleLength and typed BaleDrop, at 0.001 m.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleSize, "Last Bale Size", 0.001, 0, Units.m, SensorType.BaleLength, EntityType.BaleDrop, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleDensity:
                    // Bale density uses 1 kg/m³ per unit and is tagged BaleDensity.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleDensity, "Last Bale Density", 1, 0, Units.Kg_m3, SensorType.BaleDensity, EntityType.BaleDrop, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.TotalBaleLength:
                    // Total bale length is a running total typed Sensor, not BaleDrop.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalBaleLength, "Total Bale Length", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastBaleDryMass:
                    // Tagged BaleDryWeight at 0.001 kg.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastBaleDryMass, "Last Bale Dry Mass", 0.001, 0, Units.Kg, SensorType.BaleDryWeight, EntityType.BaleDrop, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualFlakeSize:
                    // Tagged BaleSliceThickness and limited to raw 0 to 1000, the same as the
                    // flake size setpoint.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualFlakeSize, "Actual Flake Size", 0.001, 0, Units.m, SensorType.BaleSliceThickness, EntityType.Sensor, 0, 1000);

                case (ushort)IsoDataDictionaryIdentifier.SetpointDownforcePressure:
                    // The downforce pressures use 1 Pa over the full signed range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointDownforcePressure, "Setpoint Downforce Pressure", 1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualDownforcePressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualDownforcePressure, "Actual Downforce Pressure", 1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState1To16:
                    // The sixteen section override state entries, each covering 16 sections, share
                    // scale 1, the full int range and EntityType.None.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState1To16, "Condensed Section Override State (1–16)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState17To32:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState17To32, "Condensed Section Override State (17–32)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState33To48:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState33To48, "Condensed Section Override State (33–48)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState49To64:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState49To64, "Condensed Section Override State (49–64)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState65To80:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState65To80, "Condensed Section Override State (65–80)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState81To96:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState81To96, "Condensed Section Override State (81–96)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState97To112:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState97To112, "Condensed Section Override State (97–112)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState113To128:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState113To128, "Condensed Section Override State (113–128)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState129To144:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState129To144, "Condensed Section Override State (129–144)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState145To160:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState145To160, "Condensed Section Override State (145–160)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState161To176:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState161To176, "Condensed Section Override State (161–176)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState177To192:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState177To192, "Condensed Section Override State (177–192)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState193To208:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState193To208, "Condensed Section Override State (193–208)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState209To224:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState209To224, "Condensed Section Override State (209–224)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState225To240:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState225To240, "Condensed Section Override State (225–240)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState241To256:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.CondensedSectionOverrideState241To256, "Condensed Section Override State (241–256)", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ApparentWindDirection:
                    // Apparent wind direction copies the wind direction layout, 0 to 359 at scale
                    // 1.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ApparentWindDirection, "Apparent Wind Direction", 1, 0, Units.Rad, SensorType.UNKNOWN, EntityType.Sensor, 0, 359);

                case (ushort)IsoDataDictionaryIdentifier.ApparentWindSpeed:
                    // Tagged ApparentWindSpeed, with the same 0 to 100000000 range at 0.001 m/s as
                    // wind speed.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ApparentWindSpeed, "Apparent Wind Speed", 0.001, 0, Units.m_s, SensorType.ApparentWindSpeed, EntityType.Sensor, 0, 100000000);

                case (ushort)IsoDataDictionaryIdentifier.MslAtmosphericPressure:
                    // Both atmospheric pressures use 0.1 Pa over raw 0 to 2000000, which is 0 to
                    // 200000 Pa after scaling.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MslAtmosphericPressure, "MSL Atmospheric Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, 0, 2000000);

                case (ushort)IsoDataDictionaryIdentifier.ActualAtmosphericPressure:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualAtmosphericPressure, "Actual Atmospheric Pressure", 0.1, 0, Units.Pa, SensorType.UNKNOWN, EntityType.Sensor, 0, 2000000);

                case (ushort)IsoDataDictionaryIdentifier.TotalRevolutionsInFractionalRevolutions:
                    // Fractional revolutions use 0.0001 in Units.rpm. Complete revolutions, next,
                    // use scale 1 in Units.count.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalRevolutionsInFractionalRevolutions, "Total Revolutions in Fractional Revolutions", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.TotalRevolutionsInCompleteRevolutions:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalRevolutionsInCompleteRevolutions, "Total Revolutions in Complete Revolutions", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointRevolutionsInCountPerTime:
                    // The revolutions-per-time entries all use 0.0001 rpm over the full signed
                    // range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointRevolutionsInCountPerTime, "Setpoint Revolutions specified as count per time", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualRevolutionsPerTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualRevolutionsPerTime, "Actual Revolutions Per Time", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.DefaultRevolutionsPerTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.DefaultRevolutionsPerTime, "Default Revolutions Per Time", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumRevolutionsPerTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumRevolutionsPerTime, "Minimum Revolutions Per Time", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumRevolutionsPerTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumRevolutionsPerTime, "Maximum Revolutions Per Time", 0.0001, 0, Units.rpm, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualFuelTankContent:
                    // Actual tank contents use 0.001 L up to uint.MaxValue.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualFuelTankContent, "Actual Fuel Tank Content", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualDieselExhaustFluidTankContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualDieselExhaustFluidTankContent, "Actual Diesel Exhaust Fluid Tank Content", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, uint.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointSpeed:
                    // Speeds are signed at 0.001 m/s, so a raw -2000 reads as -2 m/s.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointSpeed, "Setpoint Speed", 0.001, 0, Units.m_s, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSpeed, "Actual Speed", 0.001, 0, Units.m_s, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumSpeed, "Minimum Speed", 0.001, 0, Units.m_s, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumSpeed, "Maximum Speed", 0.001, 0, Units.m_s, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SpeedSource:
                    // The speed source is a raw code from 0 to 100.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SpeedSource, "Speed Source", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.Sensor, 0, 100);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationOfNitrogen:
                    // The actual nutrient application entries use 0.000001 kg/m³ from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationOfNitrogen, "Actual Application of Nitrogen", 0.000001, 0, Units.Kg_m3, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationOfAmmonium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationOfAmmonium, "Actual application of Ammonium", 0.000001, 0, Units.Kg_m3, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationOfPhosphor:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationOfPhosphor, "Actual application of Phosphor", 0.000001, 0, Units.Kg_m3, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationOfPotassium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationOfPotassium, "Actual application of Potassium", 0.000001, 0, Units.Kg_m3, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationOfDryMatter:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationOfDryMatter, "Actual application of Dry Matter", 0.000001, 0, Units.Kg_m3, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualProteinContent:
                    // Protein and contamination entries use 0.0001 percent from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualProteinContent, "Actual Protein Content", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.AverageProteinContent:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageProteinContent, "Average Protein Content", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.AverageCropContamination:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageCropContamination, "Average Crop Contamination", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.TotalDieselExhaustFluidConsumption:
                    // Diesel exhaust fluid consumption mirrors the fuel entries: 0.001 L for the
                    // total, and 0.000001 for the rates below.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.TotalDieselExhaustFluidConsumption, "Total Diesel Exhaust Fluid Consumption", 0.001, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.InstantaneousDieselExhaustFluidConsumptionPerTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.InstantaneousDieselExhaustFluidConsumptionPerTime, "Instantaneous Diesel Exhaust Fluid Consumption per Time", 0.000001, 0, Units.L_s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.InstantaneousDieselExhaustFluidConsumptionPerArea:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.InstantaneousDieselExhaustFluidConsumptionPerArea, "Instantaneous Diesel Exhaust Fluid Consumption per Area", 0.000001, 0, Units.L_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeDieselExhaustFluidConsumption:
                    // The lifetime diesel exhaust fluid total uses the same 0.5 L step as lifetime
                    // fuel consumption.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeDieselExhaustFluidConsumption, "Lifetime Diesel Exhaust Fluid Consumption", 0.5, 0,
                        Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeAverageDieselExhaustFluidConsumptionPerTime:
                    // The lifetime average per-time and per-area rates use 0.000001 from 0.
                    return new TaskDataEntity(
                        (ushort)IsoDataDictionaryIdentifier.LifetimeAverageDieselExhaustFluidConsumptionPerTime,
                        "Lifetime Average Diesel Exhaust Fluid Consumption per Time",
                        0.000001, 0, Units.L_s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeAverageDieselExhaustFluidConsumptionPerArea:
                    return new TaskDataEntity(
                        (ushort)IsoDataDictionaryIdentifier.LifetimeAverageDieselExhaustFluidConsumptionPerArea,
                        "Lifetime Average Diesel Exhaust Fluid Consumption per Area",
                        0.000001, 0, Units.L_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualSeedSingulationPercentage:
                    // Seed singulation, skip and multiple percentages use 0.0001 over 0 to
                    // 1000000, which is 0 to 100 after scaling. Only the actual values carry
                    // sensor types: Singulation, Skips and Doubles.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSeedSingulationPercentage, "Actual Seed Singulation Percentage",
                         0.0001, 0, Units.Per, SensorType.Singulation, EntityType.Sensor, 0, 1000000);


                case (ushort)IsoDataDictionaryIdentifier.AverageSeedSingulationPercentage:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageSeedSingulationPercentage, "Average Seed Singulation Percentage", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.ActualSeedSkipPercentage:
                    // The actual skip percentage is tagged Skips.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSeedSkipPercentage,
                       "Actual Seed Skip Percentage",  0.0001, 0, Units.Per, SensorType.Skips, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.AverageSeedSkipPercentage:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageSeedSkipPercentage, "Average Seed Skip Percentage", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.ActualSeedMultiplePercentage:
                    // The actual multiple percentage is tagged Doubles.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSeedMultiplePercentage, "Actual Seed Multiple Percentage", 0.0001, 0, Units.Per, SensorType.Doubles, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.AverageSeedMultiplePercentage:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageSeedMultiplePercentage, "Average Seed Multiple Percentage", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.ActualSeedSpacingDeviation:
                    // The spacing deviations use 0.001 m in the short form, with no tags or range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualSeedSpacingDeviation, "Actual Seed Spacing Deviation", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.AverageSeedSpacingDeviation:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageSeedSpacingDeviation, "Average Seed Spacing Deviation", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.ActualCoefficientOfVariationOfSeedSpacingPercentage:
                    // The actual spacing CV is tagged SpacingCV and shares the singulation range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCoefficientOfVariationOfSeedSpacingPercentage, "Actual Coefficient of Variation of Seed Spacing Percentage", 0.0001, 0, Units.Per, SensorType.SpacingCV, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.AverageCoefficientOfVariationOfSeedSpacingPercentage:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.AverageCoefficientOfVariationOfSeedSpacingPercentage, "Average Coefficient of Variation of Seed Spacing Percentage", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, 1000000);

                case (ushort)IsoDataDictionaryIdentifier.SetpointMaximumAllowedSeedSpacingDeviation:
                    // The maximum allowed deviation uses the same 0.001 m short form.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointMaximumAllowedSeedSpacingDeviation, "Setpoint Maximum Allowed Seed Spacing Deviation", 0.001, 0, Units.m);

                case (ushort)IsoDataDictionaryIdentifier.SetpointDownforceAsForce:
                    // Both downforce-as-force entries are scaled by 0.101971621 into Units.Kg over
                    // the full signed range. Only the actual one is tagged DownForce.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointDownforceAsForce, "Setpoint Downforce as Force", 0.101971621, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualDownforceAsForce:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualDownforceAsForce, "Actual Downforce as Force", 0.101971621, 0, Units.Kg, SensorType.DownForce, EntityType.Sensor, int.MinValue, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LoadedTotalMass1:
                    // The loaded and unloaded mass totals count whole kilograms from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LoadedTotalMass1, "Loaded Total Mass", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.UnloadedTotalMass1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.UnloadedTotalMass1, "Unloaded Total Mass", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeLoadedTotalMass1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeLoadedTotalMass1, "Lifetime Loaded Total Mass", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeUnloadedTotalMass1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeUnloadedTotalMass1, "Lifetime Unloaded Total Mass", 1, 0, Units.Kg, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfNitrogen:
                    // The nitrogen rate entries use 0.000001 kg/m² from 0, so a raw 15000 reads as
                    // 0.015 kg/m².
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfNitrogen, "Setpoint Application Rate of Nitrogen", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfNitrogen:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfNitrogen, "Actual Application Rate of Nitrogen", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfNitrogen:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfNitrogen, "Minimum Application Rate of Nitrogen", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfNitrogen:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfNitrogen, "Maximum Application Rate of Nitrogen", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfAmmonium:
                    // The ammonium rates use the same layout as nitrogen.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfAmmonium, "Setpoint Application Rate of Ammonium", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfAmmonium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfAmmonium, "Actual Application Rate of Ammonium", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfAmmonium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfAmmonium, "Minimum Application Rate of Ammonium", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfAmmonium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfAmmonium, "Maximum Application Rate of Ammonium", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfPhosphor:
                    // The phosphor rates use the same layout.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfPhosphor, "Setpoint Application Rate of Phosphor", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfPhosphor:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfPhosphor, "Actual Application Rate of Phosphor", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfPhosphor:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfPhosphor, "Minimum Application Rate of Phosphor", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfPhosphor:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfPhosphor, "Maximum Application Rate of Phosphor", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfPotassium:
                    // The potassium rates use the same layout.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfPotassium, "Setpoint Application Rate of Potassium", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfPotassium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfPotassium, "Actual Application Rate of Potassium", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfPotassium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfPotassium, "Minimum Application Rate of Potassium", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfPotassium:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfPotassium, "Maximum Application Rate of Potassium", 0.000001, 0, Units.Kg_m2, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfDryMatter:
                    // The dry matter rates differ from the nutrient rates: 0.0001 in Units.Per.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointApplicationRateOfDryMatter, "Setpoint Application Rate of Dry Matter", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfDryMatter:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualApplicationRateOfDryMatter, "Acutal Application Rate of Dry Matter", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfDryMatter:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumApplicationRateOfDryMatter, "Minimum Application Rate of Dry Matter", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfDryMatter:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumApplicationRateOfDryMatter, "Maximum Application Rate of Dry Matter", 0.0001, 0, Units.Per, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LoadedTotalVolume1:
                    // The loaded and unloaded volume totals use whole litres from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LoadedTotalVolume1, "Loaded Total Volume", 1, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.UnloadedTotalVolume1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.UnloadedTotalVolume1, "Unloaded Total Volume", 1, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeLoadedTotalVolume1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeLoadedTotalVolume1, "Lifetime Loaded Total Volume", 1, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeUnloadedTotalVolume1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeUnloadedTotalVolume1, "Lifetime Unloaded Total Volume", 1, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastLoadedVolume1:
                    // The last loaded and unloaded volumes use whole litres.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastLoadedVolume1, "Last loaded Volume", 1, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastUnloadedVolume1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastUnloadedVolume1, "Last Unloaded Volume", 1, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LoadedTotalCount1:
                    // The loaded and unloaded count entries use scale 1 from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LoadedTotalCount1, "Loaded Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.UnloadedTotalCount1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.UnloadedTotalCount1, "Unloaded Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeLoadedTotalCount1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeLoadedTotalCount1, "Lifetime Loaded Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeUnloadedTotalCount1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeUnloadedTotalCount1, "Lifetime Unloaded Total Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastLoadedCount1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastLoadedCount1, "Last Loaded Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LastUnloadedCount1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LastUnloadedCount1, "Last Unloaded Count", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.HaulCounter1:
                    // The haul counters count whole hauls from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.HaulCounter1, "Haul Counter", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeHaulCounter1:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeHaulCounter1, "Lifetime Haul Counter", 1, 0, Units.count, SensorType.UNKNOWN, EntityType.Sensor, 0, int.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeApplicationTotalVolume:
                    // The lifetime application volume uses whole litres.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeApplicationTotalVolume, "Lifetime Application Total Volume", 1, 0, Units.L, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointHeaderSpeed:
                    // Header speeds are scaled by 0.06 into Units.rpm, written with named
                    // arguments and no range.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointHeaderSpeed, "Setpoint Header Speed", 0.06, 0, unit: Units.rpm, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.ActualHeaderSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualHeaderSpeed, "Actual Header Speed", 0.06, 0, unit: Units.rpm, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.MinimumHeaderSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumHeaderSpeed, "Minimum Header Speed", 0.06, 0, unit: Units.rpm, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.MaximumHeaderSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumHeaderSpeed, "Maximum Header Speed", 0.06, 0, unit: Units.rpm, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.SetpointCuttingDrumSpeed:
                    // The cutting drum speeds share the header speed layout. The switch has no
                    // minimum cutting drum entry.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointCuttingDrumSpeed, "Setpoint Cutting Drum Speed", 0.06, 0, unit: Units.rpm, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.ActualCuttingDrumSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualCuttingDrumSpeed, "Actual Cutting Drum Speed", 0.06, 0, unit: Units.rpm, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.MaximumCuttingDrumSpeed:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumCuttingDrumSpeed, "Maximum Cutting Drum Speed", 0.06, 0, unit: Units.rpm, sensor: SensorType.UNKNOWN, entityType: EntityType.Sensor);

                case (ushort)IsoDataDictionaryIdentifier.OperatingHoursSinceLastSharpening:
                    // Hours since last sharpening are stored as whole seconds.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.OperatingHoursSinceLastSharpening, "Operating Hours Since Last Sharpening", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.FrontPtoHours:
                    // Front and rear PTO hours use 1 s per raw unit.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.FrontPtoHours, "Front PTO hours", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.RearPtoHours:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.RearPtoHours, "Rear PTO hours", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeFrontPtoHours:
                    // 0.1 × 3600 evaluates to 360 seconds per raw unit, so a raw 10 reads as 3600
                    // s.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeFrontPtoHours, "Lifetime Front PTO hours", 0.1 * 3600, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.LifetimeRearPtoHours:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.LifetimeRearPtoHours, "Lifetime Rear PTO hours", 0.1 * 3600, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.EffectiveLoadingTime:
                    // The loading and unloading times count whole seconds from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.EffectiveLoadingTime, "Effective Loading Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.EffectiveUnloadingTime:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.EffectiveUnloadingTime, "Effective Unloading Time", 1, 0, Units.s, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.SetpointGrainKernelCrackerGap:
                    // Kernel cracker gaps use 0.001 m from 0.
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.SetpointGrainKernelCrackerGap, "Setpoint Grain Kernel Cracker Gap", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.ActualGrainKernelCrackerGap:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.ActualGrainKernelCrackerGap, "Actual Grain Kernel Cracker Gap", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MinimumGrainKernelCrackerGap:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MinimumGrainKernelCrackerGap, "Minimum Grain Kernel Cracker Gap", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                case (ushort)IsoDataDictionaryIdentifier.MaximumGrainKernelCrackerGap:
                    return new TaskDataEntity((ushort)IsoDataDictionaryIdentifier.MaximumGrainKernelCrackerGap, "Maximum Grain Kernel Cracker Gap", 0.001, 0, Units.m, SensorType.UNKNOWN, EntityType.Sensor, 0, Int32.MaxValue);

                // The label is the private constant rather than an enum member. It is reachable
                // because GetOrCreateEntityByDDI sends this value here and not to the proprietary
                // hook.
                case _REQEUESTDEFAULTPROCESSDATA:
                    return new TaskDataEntity(_REQEUESTDEFAULTPROCESSDATA, "Request Default Process Data", 1, 0, Units.UNKNOWN, SensorType.UNKNOWN, EntityType.None);
            }

            // An unknown standard DDI gives null. Because the caller does not cache null, the
            // switch runs again on the next request for that DDI.
            return null;
        }

        /// <summary>
        /// Extension hook for DDIs at or above _PROPRIETARY. The base version knows none of them,
        /// so it returns null and nothing is cached.
        /// </summary>
        protected virtual  TaskDataEntity CreateProprietaryEntity(ushort ddi)
        { 
            return null;
        }

        /// <summary>
        /// Decodes the 16-hex-digit D attribute into an 8-byte NAME and takes four fields from it.
        /// If the attribute is missing, empty or any other length, the result is a new DeviceInfo
        /// with only its default values. Example: "A084001812340000" gives bytes A0 84 00 18 12 34
        /// 00 00, which decode to group 2, class 66 + 2000 = 2066, instance 3 and manufacturer code
        /// 0x1234 &gt;&gt; 5 = 145.
        /// </summary>
        public static DeviceInfo GetDeviceInfo(XElement dvc)
        {
            DeviceInfo result = new DeviceInfo();

            string hexNAME = dvc.StringAttribute("D");
            // An exact length of 16 is required, so a 15 or 17 character value skips decoding
            // entirely instead of being padded or cut.
            if (!string.IsNullOrEmpty(hexNAME) && hexNAME.Length == 16)
            {
                byte[] bytes = new byte[8];
                for (int i = 0; i < hexNAME.Length; i += 2)
                {
                    // Each pair of characters becomes one byte in base 16. Upper and lower case
                    // hex both parse, and a non-hex pair makes Convert.ToByte throw a
                    // FormatException, which this method does not catch.
                    bytes[i / 2] = Convert.ToByte(hexNAME.Substring(i, 2), 16);
                }

                // The group comes from bits 4 to 6 of the first byte. For 0xA0, shifting right by
                // 4 gives 10, and masking with 0x07 gives 2.
                result.DeviceGroup = (IsoDeviceGroup)((bytes[0] >> 4) & 0x07);
                // The class comes from the upper 7 bits of byte 1, offset by group × 1000 so that
                // one enum can separate classes by group. For 0x84 that is 66, plus 2000.
                result.DeviceClass = (IsoDeviceClass)((bytes[1] >> 1) + ((int)result.DeviceGroup * 1000));
                // The instance is the upper 5 bits of byte 3, so 0x18 gives 3.
                result.DeviceInstance = (bytes[3] >> 3);
                // Bytes 4 and 5 are combined big-endian, and the top 11 bits form the manufacturer
                // code: 0x1234 is 4660, and 4660 >> 5 is 145. Each enum cast keeps the number even
                // when no named member matches it.
                result.DeviceManufacturerCode = (IsoDeviceManufacturerCode)(((bytes[4] << 8) + bytes[5]) >> 5);
            }

            return result;
        }

        /// <summary>
        /// Factory that picks the device type from DeviceInfo, then attaches that DeviceInfo to the
        /// new object. Every branch assigns an instance, so the result is never null. An
        /// unrecognised manufacturer code falls to the plain IsoDevice default.
        /// </summary>
        public static IsoDevice Create(DeviceInfo deviceInfo)
        {
            IsoDevice result = null;

            // A harvester-class device is built as an WelvedexIsoDevice whenever the task controller
            // maker is "WELVEDEX", whatever manufacturer code the device reports. This check runs
            // before the manufacturer switch, so it wins over the IXRAREX, Claas and ITPhotonics
            // branches for harvesters.
            if (deviceInfo.DeviceClass == IsoDeviceClass.AgFor_Harvesters &&
                TaskDataHelper.IsoRepository.TaskControllerManufacturer == "WELVEDEX")
            {
                result = new WelvedexIsoDevice();
            }
            else
            {
                // The switch is reached only when the harvester and task controller check fails.
                switch (deviceInfo.DeviceManufacturerCode)
                {
                    // Also matched for non-harvester classes, so the Welvedex type can be chosen
                    // both by this manufacturer code and by the harvester check above.
                    case IsoDeviceManufacturerCode.WelvedexGmbHandCo:
                        result = new WelvedexIsoDevice();
                        break;

                    // All three codes share one IXRAREX variant. A new IXRAREX-family code must be added
                    // here, or it falls through to the plain IsoDevice.
                    case IsoDeviceManufacturerCode.IxrarexGlobal:
                    case IsoDeviceManufacturerCode.NewHollandUKLimited:
                    case IsoDeviceManufacturerCode.IxrarexBelgium:
                        result = new IxrarexIsoDevice();
                        break;

                    case IsoDeviceManufacturerCode.Claas:
                        result = new ClaasIsoDevice();
                        break;

                    // This vendor type is chosen by manufacturer code alone.
                    case IsoDeviceManufacturerCode.ITPhotonics:
                        result = new ITPhotonicsIsoDevice();
                        break;

                    default:
                        // A plain device covers unknown manufacturers, with no proprietary DDIs
                        // unless a caller extends it.
                        result = new IsoDevice();
                        break;
                }
            }

            // This is the only place that sets DeviceInfo.
            result.DeviceInfo = deviceInfo;
            return result;
        }

        /// <summary>
        /// Passes this device to every property, then every process data entry, then every element,
        /// in that order. Value presentations are not visited. It should run after ReadXml has
        /// filled the lists; children added later, for example by GetOrCreateProcessData, are not
        /// initialised unless it runs again.
        /// </summary>
        public void Initialize()
        {
            foreach (var item in _deviceProperties)
            {
                item.Initialize(this);
            }

            foreach (var item in _deviceProcessDatas)
            {
                item.Initialize(this);
            }

            // Elements are initialised after the properties and process data, so any of those
            // objects an element resolves through this device have already been initialised.
            foreach (var item in _deviceElements)
            {
                item.Initialize(this);
            }
        }

        /// <summary>
        /// Resolves an object id against process data first, then properties, then elements, and
        /// returns the first match as an object. If two lists share an id, the earlier list wins.
        /// If none matches, the result is null and the caller must check the runtime type.
        /// </summary>
        public object GetDeviceObject(ushort objectId)
        {
            var processData = _deviceProcessDatas.FirstOrDefault(d => d.ObjectId == objectId);
            if (processData != null)
            {
                return processData;
            }

            var deviceProperty = _deviceProperties.FirstOrDefault(d => d.ObjectId == objectId);
            if (deviceProperty != null)
            {
                return deviceProperty;
            }

            var deviceElement = _deviceElements.FirstOrDefault(d => d.ObjectId == objectId);
            if (deviceElement != null)
            {
                return deviceElement;
            }

            return null;
        }

        /// <summary>
        /// Searches only the element list. It returns the first element with the id, or null.
        /// </summary>
        public IsoDeviceElement GetDeviceElement(ushort objectId)
        {
            return _deviceElements.FirstOrDefault((c) => c.ObjectId == objectId);
        }

        /// <summary>
        /// Finds the process data whose Entity equals the given entity by ==, otherwise creates one
        /// and appends it. Because GetOrCreateEntity hands out cached entities, repeated calls with
        /// the same DDI or PGN key reach the same process data entry. A new entry is written by
        /// WriteChildren, but Initialize does not see it unless that runs again.
        /// </summary>
        public IsoDeviceProcessData GetOrCreateProcessData(TaskDataEntity entity)
        {
            var result = _deviceProcessDatas.FirstOrDefault((d) => d.Entity == entity);
            if (result == null)
            {
                result = new IsoDeviceProcessData(entity);
                _deviceProcessDatas.Add(result);
            }

            return result;
        }

        /// <summary>
        /// True when any process data entry carries DDI 223. An empty list gives false.
        /// </summary>
        public bool IsBaler()
        {
            return _deviceProcessDatas.Any(o => o.DDI == 223);
        }

        /// <summary>
        /// Adds the element together with one freshly created default process data entry. Each call
        /// appends another pair, so calling it twice adds two defaults. A null element is ignored,
        /// and then no process data is added either.
        /// </summary>
        internal void AddDefaultElement(IsoDeviceElement isoDeviceElement)
        {
            if (isoDeviceElement != null)
            {
                _deviceElements.Add(isoDeviceElement);
                _deviceProcessDatas.Add(IsoDeviceProcessData.CreateDefaultProcessData());
            }
        }
    }
}
