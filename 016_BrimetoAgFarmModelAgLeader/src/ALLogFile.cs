/*
 * Converts one field's logged data for one operation type into the farm model. The results are a
 * Summary holding products, fields, operators, vehicles and implements, and Sessions holding
 * totals, weather conditions, landmarks and sample datasets. The constructor only fills display
 * properties from the first matching data stream. Read keeps the reader it is given, loads the
 * file if needed, registers predefined products, and hands the matching log groups to
 * ImportSessions. ImportSessions builds one session per log group and load pair and fills it in a
 * fixed order: load totals, then landmarks, then datasets chosen by operation type, then it clears
 * the sample lists. Sections, sensors and channel uses are reused through string keys held in
 * dictionaries and lists that live for one import call.
 */
using AgLeader.VersaComponent;
using AgLeader.VersaComponent.BaseTypes;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Brimeto.Ag.FarmModel.AgLeader;
using Brimeto.Ag.FarmModel.AgLeader.Extensions;
using Brimeto.Ag.FarmModel.Shared;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    public partial class ALLogFile : ALFile
    {
        /// <summary>
        /// One shared Sensor per SensorType, built once for the class and used by the SensorType
        /// overload of AddSampleValue. Keys are plain names or slash-separated paths such as a
        /// group name followed by a value name. No units are passed here, unlike the rate sensors
        /// that GetOrCreateSensor builds. A SensorType missing from this table makes the indexer in
        /// AddSampleValue throw KeyNotFoundException, so every type passed to that overload must
        /// appear here.
        /// </summary>
        private static readonly IDictionary<SensorType, Sensor> SensorLookup = new Dictionary<SensorType, Sensor>
        {
          { SensorType.Duration, Sensor.CreateSensor("Duration", SensorType.Duration) },
          { SensorType.Distance, Sensor.CreateSensor("Distance", SensorType.Distance) },
          { SensorType.Width, Sensor.CreateSensor("Width", SensorType.Width) },
          { SensorType.Elevation, Sensor.CreateSensor("Elevation", SensorType.Elevation) },
          { SensorType.Heading, Sensor.CreateSensor("Heading", SensorType.Heading) },
          { SensorType.Productivity, Sensor.CreateSensor("ExtendedVehiclePerformance/Productivity", SensorType.Productivity) },
          { SensorType.FuelEfficiency, Sensor.CreateSensor("ExtendedVehiclePerformance/FuelEfficiency", SensorType.FuelEfficiency) },
          { SensorType.EngineLoad, Sensor.CreateSensor("VehiclePerformance/EngineLoad", SensorType.EngineLoad) },
          { SensorType.EnginePower, Sensor.CreateSensor("VehiclePerformance/EnginePower", SensorType.EnginePower) },
          { SensorType.FuelEconomy, Sensor.CreateSensor("VehiclePerformance/FuelEconomy", SensorType.FuelEconomy) },
          { SensorType.FuelUsed, Sensor.CreateSensor("VehiclePerformance/FuelUsed", SensorType.FuelUsed) },
          { SensorType.PTOLoad, Sensor.CreateSensor("VehiclePerformance/PTOLoad", SensorType.PTOLoad) },
          { SensorType.TransmissionLoad, Sensor.CreateSensor("VehiclePerformance/TransmissionLoad", SensorType.TransmissionLoad) },
          { SensorType.WheelSlip, Sensor.CreateSensor("VehiclePerformance/Slip", SensorType.WheelSlip) },
          { SensorType.BaseCutterPressure, Sensor.CreateSensor("ExtendedVehiclePerformance/BaseCutterPressure", SensorType.BaseCutterPressure) },
          { SensorType.BaseCutterMode, Sensor.CreateSensor("ExtendedVehiclePerformance/BaseCutterMode", SensorType.BaseCutterMode) },
          { SensorType.BatteryVoltage, Sensor.CreateSensor("ExtendedVehiclePerformance/BatteryVoltage", SensorType.BatteryVoltage) },
          { SensorType.ConveyorRPMs, Sensor.CreateSensor("ExtendedVehiclePerformance/ConveyorRPMs", SensorType.ConveyorRPMs) },
          { SensorType.CoolantTemperature, Sensor.CreateSensor("ExtendedVehiclePerformance/CoolantTemperature", SensorType.CoolantTemperature) },
          { SensorType.EngineOilPressure, Sensor.CreateSensor("ExtendedVehiclePerformance/EngineOilPressure", SensorType.EngineOilPressure) },
          { SensorType.EngineRPMs, Sensor.CreateSensor("ExtendedVehiclePerformance/EngineRPMs", SensorType.EngineRPMs) },
          { SensorType.FanSpeedRPMs, Sensor.CreateSensor("ExtendedVehiclePerformance/FanSpeedRPMs", SensorType.FanSpeedRPMs) },
          { SensorType.EngineOilLevelLow, Sensor.CreateSensor("ExtendedVehiclePerformance/EngineOilLevelLow", SensorType.EngineOilLevelLow) },
          { SensorType.HydraulicOilLevelLow, Sensor.CreateSensor("ExtendedVehiclePerformance/HydraulicOilLevelLow", SensorType.HydraulicOilLevelLow) },
          { SensorType.CoolantTemperatureOOR, Sensor.CreateSensor("ExtendedVehiclePerformance/CoolantTemperatureOOR", SensorType.CoolantTemperatureOOR) },
          { SensorType.EngineOilPressureOOR, Sensor.CreateSensor("ExtendedVehiclePerformance/EngineOilPressureOOR", SensorType.EngineOilPressureOOR) },
          { SensorType.HydraulicOilTemperature, Sensor.CreateSensor("ExtendedVehiclePerformance/HydraulicOilTemperature", SensorType.HydraulicOilTemperature) },
          { SensorType.ChopperHydraulicPressure, Sensor.CreateSensor("ExtendedVehiclePerformance/ChopperHydrPress", SensorType.ChopperHydraulicPressure) },
          { SensorType.HydraulicOilTemperatureOOR, Sensor.CreateSensor("ExtendedVehiclePerformance/HydraulicOilTemperatureOOR", SensorType.HydraulicOilTemperatureOOR) },
          { SensorType.AirFilterStatusOK, Sensor.CreateSensor("ExtendedVehiclePerformance/AirFilterStatusOK", SensorType.AirFilterStatusOK) },
          { SensorType.FuelFilterStatusOK, Sensor.CreateSensor("ExtendedVehiclePerformance/FuelFilterStatusOK", SensorType.FuelFilterStatusOK) },
          { SensorType.IdleDuration, Sensor.CreateSensor("MachineIdleEvents/IdleDuration", SensorType.IdleDuration) },
          { SensorType.OilFilterStatusOK, Sensor.CreateSensor("ExtendedVehiclePerformance/OilFilterStatusOK", SensorType.OilFilterStatusOK) },
          { SensorType.IdleReason, Sensor.CreateSensor("MachineIdleEvents/IdleReason", SensorType.IdleReason) },
          { SensorType.ConcaveSetting, Sensor.CreateSensor("ExtendedVehiclePerformance/ConcaveSetting", SensorType.ConcaveSetting) },
          { SensorType.UnloadAugerStatus, Sensor.CreateSensor("ExtendedVehiclePerformance/UnloadAugerStatus", SensorType.UnloadAugerStatus) },
          { SensorType.Sieve1Setting, Sensor.CreateSensor("ExtendedVehiclePerformance/Sieve1Setting", SensorType.Sieve1Setting) },
          { SensorType.Sieve2Setting, Sensor.CreateSensor("ExtendedVehiclePerformance/Sieve2Setting", SensorType.Sieve2Setting) },
          { SensorType.ElevatorStatus, Sensor.CreateSensor("ExtendedVehiclePerformance/ElevatorStatus", SensorType.ElevatorStatus) },
          { SensorType.PowerSetting, Sensor.CreateSensor("ExtendedVehiclePerformance/PowerSetting", SensorType.PowerSetting) },
          { SensorType.InWork, Sensor.CreateSensor("ExtendedVehiclePerformance/WorkStatus", SensorType.InWork) },
          { SensorType.CoolantLevelLow, Sensor.CreateSensor("ExtendedVehiclePerformance/CoolantLevelLow", SensorType.CoolantLevelLow) },
          { SensorType.SoftwareEmergencyStopCode, Sensor.CreateSensor("ExtendedVehiclePerformance/SoftwareEmergencyStopCode", SensorType.SoftwareEmergencyStopCode) },
          { SensorType.GrainFlow, Sensor.CreateSensor("GrainFlow", SensorType.GrainFlow) },
          { SensorType.GrainMoisture, Sensor.CreateSensor("GrainMoisture", SensorType.GrainMoisture) },
          { SensorType.Singulation, Sensor.CreateSensor("Singulation", SensorType.Singulation) },
          { SensorType.Skips, Sensor.CreateSensor("Skips", SensorType.Skips) },
          { SensorType.Doubles, Sensor.CreateSensor("Doubles", SensorType.Doubles) },
          { SensorType.SpacingCV, Sensor.CreateSensor("SpacingCV", SensorType.SpacingCV) },
          { SensorType.DownForce, Sensor.CreateSensor("DownForce", SensorType.DownForce) },
          { SensorType.DownForceMargin, Sensor.CreateSensor("DownForceMargin", SensorType.DownForceMargin) },
          { SensorType.GroundContact, Sensor.CreateSensor("GroundContact", SensorType.GroundContact) },
          { SensorType.RowUnitRide, Sensor.CreateSensor("RowUnitRide", SensorType.RowUnitRide) },
          { SensorType.CottonFlow, Sensor.CreateSensor("CottonFlow", SensorType.CottonFlow) },
          { SensorType.Engaged, Sensor.CreateSensor("Engaged", SensorType.Engaged) }
        };

        /// <summary>
        /// Set by Read and used by ImportDatasets for the harvest delay override, so it is null for
        /// any import that runs before Read.
        /// </summary>
        private ALReaderSettings _readerSettings;
        /// <summary>
        /// Holds the reader only from Read onwards; every import step reads objects, marks and
        /// products through this field.
        /// </summary>
        private AgLVFileReader _alFileReader;
        /// <summary>
        /// Field object ID that a data stream's linked Field must match to be imported; the
        /// constructor and Read both filter on it.
        /// </summary>
        private Guid _alFieldId;
        /// <summary>
        /// Operation type that data streams must carry to be imported; ImportSessions also switches
        /// on it to choose the dataset import.
        /// </summary>
        private AgLVOperationType _alOperationType;
        /// <summary>
        /// Sets the file name, field ID and operation type, then fills Properties from the given
        /// reader without storing it.
        /// </summary>
        public ALLogFile(string fileName, AgLVFileReader alFileReader, Guid alFieldId, AgLVOperationType alOpType)
        {
            FileName = fileName;
            // The reader argument is used here only for AddFileProperties; the import methods get
            // their reader from Read instead.
            _alFileReader = null;
            _alFieldId = alFieldId;
            _alOperationType = alOpType;
            AddFileProperties(alFileReader);
        }

        /// <summary>
        /// Looks for the first data stream that has the wanted operation type and is linked to the
        /// wanted field. If that stream's linked objects are valid, it copies grower, farm, field,
        /// crop, status and start time into Properties. If no stream matches, Name and Properties
        /// stay as they were.
        /// </summary>
        private void AddFileProperties(AgLVFileReader alFileReader)
        {
            // Flattens the reader's hierarchy of log files, log groups, log contexts and data
            // streams, keeping only the streams of the wanted operation type. The query is
            // deferred, so it runs again for each enumeration below.
            var alLogDataStreams = from alLogFile in alFileReader.LogFileList
                                   from alLogGroup in alLogFile.LogGroupList
                                   from alLogContext in alLogGroup.LogContextList
                                   from alDataStream in alLogContext.LogDataStreamList
                                   where alDataStream.OperationType == _alOperationType
                                   select alDataStream;
            // Pairs each stream with its linked Field and keeps the first one whose ObjectID
            // equals the wanted field ID. Streams with no linked field are skipped rather than
            // failing.
            var alLogDataStream = alLogDataStreams.Select(lds => new
            {
                alDataStream = lds,
                alField = lds.FindLinkedObject(AgLVLogDataStreamObjectType.Field)
            })
            .Where(b => b.alField != null && b.alField.ObjectID == _alFieldId)
            .Select(b => b.alDataStream)
            .FirstOrDefault();

            // The is-check rejects a null from FirstOrDefault. StreamObjectsValid must also hold
            // before the linked business, farm, field and product objects are cast and read.
            if (alLogDataStream is AgLVLogDataStream && alLogDataStream.StreamObjectsValid)
            {
                AgLVObjMgmtBusiness? alBusiness = (AgLVObjMgmtBusiness)alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Business);
                AgLVObjMgmtFarm? alFarm = (AgLVObjMgmtFarm)alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Farm);
                AgLVObjMgmtField? alField = (AgLVObjMgmtField)alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Field);
                AgLVObjMgmtProduct? alProduct = (AgLVObjMgmtProduct)alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Product);

                String? operationName = alLogDataStream.OperationType.GetName();
                String cropName = String.Empty;
                // IsCrop fills cropName through its out parameter; its return value is not used,
                // so cropName is stored whatever the product turns out to be.
                alProduct.IsCrop(out cropName);
                // Display name is the field name and the operation name joined by " - ", for
                // example "North 40 - Harvesting".
                Name = string.Format("{0} - {1}", alField.GetName(), operationName);
                this.Properties.Add("Type", operationName);
                this.Properties.Add("Grower", alBusiness.GetName());
                this.Properties.Add("Farm", alFarm.GetName());
                this.Properties.Add("Field", alField.GetName());
                this.Properties.Add("Crop", cropName);

                // Gathers the load object of every valid stream of this operation type across the
                // whole file, not only the matched field. Loads are de-duplicated by ObjectID so
                // each load counts once.
                var alLoadObjects = alLogDataStreams
                    .Where(lds => lds.StreamObjectsValid)
                    .Select(lds => lds.LogContext.LoadObject)
                    .GroupBy(lo => lo.ObjectID)
                    .Select(g => g.FirstOrDefault());
                // All returns true on an empty sequence, so a file with no valid loads is still
                // marked "Completed"; one open load makes it "Incomplete".
                this.Properties.Add("Status", alLoadObjects.All(lo => lo.IsClosed) ? "Completed" : "Incomplete");
                // The start time is the GetValidMin result over the loads' start times, stored as
                // text.
                this.Properties.Add("StartTime", alLoadObjects.Select(lo => lo.StartTime).GetValidMin().ToString());
                this.Properties.Add("File Name", Path.GetFileName(FileName));
            }
        }

        /// <summary>
        /// Stores the settings and reader for the import steps. The short-circuit OR only calls
        /// ReadFile when the reader has not already read successfully. Nothing is imported when the
        /// reader is null or ReadFile fails.
        /// </summary>
        public override void Read(AgLVFileReader alFileReader, Summary summary, ALReaderSettings readerSettings)
        {
            _readerSettings = readerSettings;
            _alFileReader = alFileReader;
            if (_alFileReader is not null)
            {
                if (_alFileReader.ReadSuccessful || _alFileReader.ReadFile())
                {
                    // Products must be registered before the sessions, because the application
                    // import calls GetOrCreateProduct for the products that streams link to.
                    ReadInit(summary);
                    // Keeps a log group when at least one of its contexts has a stream that is
                    // valid, linked to the wanted field and of the wanted operation type. The
                    // null-conditional on alField makes a stream with no linked field fail the
                    // test instead of throwing.
                    var logGroups = from alLogFile in _alFileReader.LogFileList
                                    from alLogGroup in alLogFile.LogGroupList
                                    where alLogGroup.LogContextList.Any(alLogContext => alLogContext.LogDataStreamList
                                        .Any(alDataStream =>
                                        {
                                            var alField = alDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Field);
                                            return alDataStream.StreamObjectsValid &&
                                                alField?.ObjectID == _alFieldId &&
                                                alDataStream.OperationType == _alOperationType;
                                        }))
                                    select alLogGroup;

                    ImportSessions(summary, logGroups);
                }
            }
        }

        /// <summary>
        /// Registers every predefined product in the summary. A null entry is registered under
        /// Guid.Empty.
        /// </summary>
        private void ReadInit(Summary summary)
        {
            foreach (AgLVObjMgmtProduct alProduct in PredefinedObjects.GetProducts(_alFileReader))
            {
                Guid productId = alProduct?.ObjectID ?? Guid.Empty;
                ALExtensionSummary.GetOrCreateProduct(summary, productId, _alFileReader);
            }
        }
        /// <summary>
        /// Builds one session per distinct pair of log group ID and load ID. It fills each session
        /// in the order described at the top of the file, then clears the samples of that pair's
        /// streams.
        /// </summary>
        private void ImportSessions(Summary summary, IEnumerable<AgLVLogGroup> alLogGroups)
        {
            // Pairs each context that has at least one stream of this operation type with its log
            // group ID and load ID. Contexts with only other operation types are dropped here.
            var logGroupLoads = from alLogGroup in alLogGroups
                                from alLogContext in alLogGroup.LogContextList
                                where alLogContext.LogDataStreamList.Any(lds => lds.OperationType == _alOperationType)
                                select new Tuple<Guid, Guid, AgLVLogContext>(alLogGroup.LogGroupID, alLogContext.LoadID, alLogContext);

            // Anonymous-type keys compare by value, so contexts that share both the log group ID
            // and the load ID fall into the same session.
            var logGroups = logGroupLoads.GroupBy(t => new { LogGroupId = t.Item1, LoadId = t.Item2 });
            foreach (var logGroup in logGroups)
            {
                Guid logGroupId = logGroup.Key.LogGroupId;
                Guid loadId = logGroup.Key.LoadId;
                var alLogContextsInGroup = logGroup.Select(lg => lg.Item3);
                AgLVObjMgmtProduct? logGroupProduct = null;
                // Chooses the session's crop type from the first stream, across all contexts in
                // the pair, whose linked product gives a crop type other than None or Unknown. A
                // stream with no product counts as None and is skipped.
                AgLVProductCropType sessionCommodityId = alLogContextsInGroup.SelectMany(lc => lc.LogDataStreamList)
                    .Select(lds =>
                    {
                        logGroupProduct = lds.FindLinkedObject(AgLVLogDataStreamObjectType.Product) as AgLVObjMgmtProduct;
                        if (logGroupProduct is null)
                        {
                            return AgLVProductCropType.None;
                        }
                        return logGroupProduct.GetCropType();
                    })
                    .Where(ct => ct != AgLVProductCropType.None && ct != AgLVProductCropType.Unknown)
                    .FirstOrDefault();

                // When no stream gives a usable crop type, FirstOrDefault returns the enum's
                // default value. This check turns Unknown or None into None before the session is
                // created.
                if (sessionCommodityId is AgLVProductCropType.Unknown or AgLVProductCropType.None)
                {
                    sessionCommodityId = AgLVProductCropType.None;
                }

                // The first context of the pair is passed to GetOrCreateSession along with the
                // field, operation and crop type, so sessions are looked up or made per log group
                // and load.
                var session = ALExtensionSummary.GetOrCreateSession(summary, alLogContextsInGroup.FirstOrDefault(), _alFieldId, _alOperationType,
                    sessionCommodityId, _alFileReader);

                // Load totals come first because they set the session's start, end, duration and
                // area; landmarks are attached to fields next.
                ImportLoadsSummary(summary, session, alLogContextsInGroup);
                ImportLandmarks(summary, session, alLogContextsInGroup);

                // Applying, fertilizing and seeding use the application import, which adds rate
                // values per section. Harvesting adds grain flow and moisture. Any other operation
                // only gets the position, width and timing samples from ImportDatasets.
                switch (_alOperationType)
                {
                    case AgLVOperationType.Applying:
                    case AgLVOperationType.agl_oper_fertilizing:
                    case AgLVOperationType.agl_oper_seeding:
                        ImportSessionApplication(summary, session, alLogContextsInGroup);
                        break;
                    case AgLVOperationType.agl_oper_harvesting:
                        ImportSessionHarvest(summary, session, alLogContextsInGroup);
                        break;
                    default:
                        foreach (var alLogContext in alLogContextsInGroup)
                        {
                            ImportDatasets(session, alLogContext);
                        }

                        break;
                }

                // Runs after every dataset of the session is built, because ImportDatasets and
                // CreateChannels read the streams' SampleList. Only streams of this operation type
                // are cleared.
                foreach (var alLogContext in alLogContextsInGroup)
                {
                    foreach (var alLogDataStream in alLogContext.LogDataStreamList.Where(lds => lds.OperationType == _alOperationType))
                    {
                        alLogDataStream.ClearSampleLists();
                    }
                }
            };
        }

        /// <summary>
        /// Adds the load-level totals for the given contexts to the session and records who and
        /// what did the work. Load objects are taken once per ObjectID. The linked field, person,
        /// vehicle, implement and load attributes all come from the first context's first stream
        /// only.
        /// </summary>
        private void ImportLoadsSummary(Summary summary, Session session, IEnumerable<AgLVLogContext> alLogContexts)
        {
            // With no contexts there is nothing to total, and the linked objects below could not
            // be read.
            if (!alLogContexts.Any())
            {
                return;
            }
            var alLoadObjects = alLogContexts
                .Select(lc => lc.LoadObject)
                .GroupBy(lc => lc.ObjectID)
                .Select(g => g.First());
            // Start is the earliest valid start time and end the latest valid end time. Loads with
            // an invalid time are filtered out first.
            DateTime startTime = alLoadObjects.Where(lo => lo.StartTime.IsValid()).Select(lo => lo.StartTime).GetValidMin();
            DateTime endTime = alLoadObjects.Where(lo => lo.EndTime.IsValid()).Select(lo => lo.EndTime).GetValidMax();
            // Duration only counts loads whose start and end are both valid. Example: loads of
            // 08:00 to 09:00 and 10:00 to 10:30 give 5400 seconds, and the gap between them is not
            // counted.
            double durationSeconds = alLoadObjects.Where(lo => lo.StartTime.IsValid() && lo.EndTime.IsValid()).Sum(lo => (lo.EndTime - lo.StartTime).TotalSeconds);
            // Unlike the duration above, the worked time comes from each load's own TotalTime.
            double timeReportedSeconds = alLoadObjects.Sum(lo => lo.TotalTime.TotalSeconds);
            double areaReportedSquareMeters = alLoadObjects.Sum(lo => lo.CoverageArea);

            AgLVLogContext? alLogContext = alLogContexts.FirstOrDefault();
            AgLVLogDataStream alLogDataStream = alLogContext?.LogDataStreamList?.FirstOrDefault();
            if (alLogDataStream != null)
            {
                // Coverage is logged in square metres and divided by 10000 for hectares, so 25000
                // square metres adds 2.5 ha.
                session.AreaHectares.AddReported(areaReportedSquareMeters / 10000.0);
                // The session's existing start and end are folded in, so several load pairs widen
                // one session's time span instead of replacing it.
                session.StartUTC = new[] { session.StartUTC, startTime }.GetValidMin();
                session.EndUTC = new[] { session.EndUTC, endTime }.GetValidMax();
                session.Duration += TimeSpan.FromSeconds(durationSeconds);

                // Adds this pair's TotalTime seconds to the running WORKED_SECONDS property of the
                // session.
                session.Properties.Sum("WORKED_SECONDS", timeReportedSeconds);

                AgLVObjMgmtField? alField = (AgLVObjMgmtField)alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Field);
                Guid fieldId = alField?.ObjectID ?? Guid.Empty;
                // The field is created from the stream's linked field ID, or from Guid.Empty when
                // no field is linked. Its boundary is then loaded from the reader.
                Field field = ALExtensionSummary.GetOrCreateField(summary, fieldId, _alFileReader);
                if (field != null)
                {
                    field.LoadBoundary(_alFileReader);
                }

                // The operator only gets time when the person link is present and has a non-empty
                // ID; the time added is the start-to-end duration.
                AgLVObjMgmtPerson? alPerson = alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Person) as AgLVObjMgmtPerson;
                if (alPerson != null && alPerson.ObjectID != Guid.Empty)
                {
                    Operator user = ALExtensionSummary.GetOrCreateOperator(summary, alPerson.ObjectID, _alFileReader);
                    ALExtensionSession.GetOrCreateOperatorUse(session, user, summary).TimeTotals.AddReported(durationSeconds);
                }

                // The vehicle and implement uses get the hectares and the TotalTime seconds, not
                // the start-to-end duration that the operator gets.
                AgLVObjMgmtVehicle? alVehicle = alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Vehicle) as AgLVObjMgmtVehicle;
                if (alVehicle != null && alVehicle.ObjectID != Guid.Empty)
                {
                    Vehicle vehicle = ALExtensionSummary.GetOrCreateVehicle(summary, alVehicle.ObjectID, _alFileReader);
                    VehicleUse vehicleUse = ALExtensionSession.GetOrCreateVehicleUse(session, vehicle, summary);
                    vehicleUse.AreaTotals.AddReported(areaReportedSquareMeters / 10000.0);
                    vehicleUse.TimeTotals.AddReported(timeReportedSeconds);
                }

                AgLVObjMgmtImplement? alImplement = alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Implement) as AgLVObjMgmtImplement;
                if (alImplement != null && alImplement.ObjectID != Guid.Empty)
                {
                    Implement implement = ALExtensionSummary.GetOrCreateImplement(summary, alImplement.ObjectID, _alFileReader);
                    ImplementUse implementUse = ALExtensionSession.GetOrCreateImplementUse(session, implement, summary);
                    implementUse.AreaTotals.AddReported(areaReportedSquareMeters / 10000.0);
                    implementUse.TimeTotals.AddReported(timeReportedSeconds);
                }

                ImportLoadAttributes(session, alLogDataStream);
            }
        }

        /// <summary>
        /// Copies known load attributes into the session's Conditions. Attribute types without a
        /// case here are ignored.
        /// </summary>
        private void ImportLoadAttributes(Session session, AgLVLogDataStream alLogDataStream)
        {
            foreach (AgLVObjDataLoadAttribute alLoadAttribute in alLogDataStream.LoadAttributeList)
            {
                // A value that is not an AgLVValueDouble becomes 0. Temperature, humidity, wind
                // direction and wind speed read this number; the enum and string attributes read
                // AttrValue directly.
                double value = (alLoadAttribute.AttrValue as AgLVValueDouble)?.Value ?? 0;
                switch (alLoadAttribute.AttrType)
                {
                    case AgLVObjDataLoadAttributeType.AMBIENT_TEMPERATURE:
                        session.Conditions.Temperature = value;
                        break;
                    case AgLVObjDataLoadAttributeType.RELATIVE_HUMIDITY:
                        session.Conditions.Humidity = value;
                        break;
                    case AgLVObjDataLoadAttributeType.SKY_CONDITION:
                        // Reads the sky value as an enum and maps it to the farm model's
                        // SkyCondition. Values without a case become UNKNOWN.
                        AgLVValueEnum valueEnum = (AgLVValueEnum)alLoadAttribute.AttrValue;
                        SkyCondition skyCondition = SkyCondition.UNKNOWN;
                        switch ((AgLVPropertySkyConditionType)valueEnum.Value)
                        {
                            case AgLVPropertySkyConditionType.FOG:
                                skyCondition = SkyCondition.FOGGY;
                                break;
                            case AgLVPropertySkyConditionType.HAIL:
                                skyCondition = SkyCondition.HailEvent;
                                break;
                            case AgLVPropertySkyConditionType.HAZY:
                                skyCondition = SkyCondition.HazeEvent;
                                break;
                            case AgLVPropertySkyConditionType.RAIN:
                                skyCondition = SkyCondition.RAINY;
                                break;
                            case AgLVPropertySkyConditionType.SLEET:
                                skyCondition = SkyCondition.Sleet;
                                break;
                            case AgLVPropertySkyConditionType.SNOW:
                                skyCondition = SkyCondition.SNOWY;
                                break;
                            case AgLVPropertySkyConditionType.SUNNY:
                                skyCondition = SkyCondition.SUNNY;
                                break;
                            default:
                                skyCondition = SkyCondition.UNKNOWN;
                                break;
                        }

                        session.Conditions.SkyCondition = skyCondition;

                        break;
                    case AgLVObjDataLoadAttributeType.WIND_DIRECTION:
                        session.Conditions.WindDirectionDEG = value;
                        break;
                    case AgLVObjDataLoadAttributeType.WIND_SPEED:
                        // Dividing by 1000 and multiplying by 3600 scales the value by 3.6, so 5
                        // becomes 18. That is the metres-per-second to kilometres-per-hour factor.
                        double valueM = value;
                        valueM /= 1000;
                        valueM *= 3600;
                        session.Conditions.WindSpeedKPH = valueM;
                        break;
                    case AgLVObjDataLoadAttributeType.CROP_MATURITY:
                        session.Conditions.GrowthStage = alLoadAttribute.AttrValue.ValueAsString;
                        break;
                    case AgLVObjDataLoadAttributeType.APPLICATION_TIMING:
                        // Known timing values map to fixed labels. Any other value is stored as
                        // the name of its enum member.
                        AgLVValueEnum attributeValue = alLoadAttribute.AttrValue as AgLVValueEnum;
                        string appMethod = String.Empty;
                        switch (((AgLVPropertyApplicationTimingType)attributeValue.Value))
                        {
                            case AgLVPropertyApplicationTimingType.POST_HARVEST:
                                appMethod = "Post-harvest";
                                break;
                            case AgLVPropertyApplicationTimingType.POST_PLANT:
                                appMethod = "Post-emergence";
                                break;
                            case AgLVPropertyApplicationTimingType.PRE_HARVEST:
                                appMethod = "Pre-emergence";
                                break;
                            case AgLVPropertyApplicationTimingType.PRE_PLANT:
                                appMethod = "Pre-plant";
                                break;
                            default:
                                appMethod = ((AgLVPropertyApplicationTimingType)attributeValue.Value).ToString();
                                break;
                        }

                        session.Conditions.AppMethod = appMethod;
                        break;
                    case AgLVObjDataLoadAttributeType.LOAD_DESCRIPTION:
                        break;
                }
            }
        }

        /// <summary>
        /// For each distinct load, finds the field its region belongs to and adds every logged mark
        /// of that load to that field as a Landmark.
        /// </summary>
        private void ImportLandmarks(Summary summary, Session session, IEnumerable<AgLVLogContext> alLogContexts)
        {
            var alLoadObjects = alLogContexts
                .Select(lc => lc.LoadObject)
                .GroupBy(lc => lc.ObjectID)
                .Select(g => g.FirstOrDefault());
            foreach (var alLoadObject in alLoadObjects)
            {
                if (alLoadObject is not null)
                {
                    // FindObject's result is cast to a region to read its FieldID. A missing
                    // object gives Guid.Empty, so such marks go to the field created under
                    // Guid.Empty.
                    Guid alRegionID = ((AgLVObjDataRegion)_alFileReader.FindObject(alLoadObject.RegionID))?.FieldID ?? Guid.Empty;
                    Field landmarkField = ALExtensionSummary.GetOrCreateField(summary, alRegionID, _alFileReader);
                    if (landmarkField is not null)
                    {
                        // Takes the mark samples from every marks stream whose LoadID equals this
                        // load's ObjectID.
                        var logMarkSamples = _alFileReader.LogMarksData.MarksStreamList.Where(alMarksStream => alMarksStream.LoadID == alLoadObject.ObjectID)
                            .SelectMany(alMarksStream => alMarksStream.LogMarksSampleList, (alMarksStream, alLogMarkSample) => alLogMarkSample);
                        foreach (var alMarkSample in logMarkSamples)
                        {
                            // The landmark key is the mark ID as text. Name falls back to
                            // "landmark", and the geometry is the mark's position converted to the
                            // farm model.
                            Landmark landMark = new Landmark(alMarkSample.MarkID.ToString())
                            {
                                Name = alMarkSample?.MarkObject?.Name ?? "landmark",
                                Type = GetLandmarkType(alMarkSample),
                                UpdatedUTC = alMarkSample.TimeStamp,
                                Geometry = alMarkSample.Position.ToFarmModel()
                            };
                            landmarkField.Landmarks.Add(landMark);
                        }
                    }
                }
            }
        }

        private static LandmarkType GetLandmarkType(AgLVLogMarksSample alMarkSample)
        {
            LandmarkType result = LandmarkType.Generic;
            // The first LandmarkType whose lower-case name contains the lower-case mark name wins,
            // so the enum order decides ties. An empty or missing mark name always gives Generic.
            foreach (var landMarkType in Enum.GetValues(typeof(LandmarkType)))
            {
                string alMarkName = alMarkSample?.MarkObject?.Name?.ToLower() ?? "";
                if (!string.IsNullOrEmpty(alMarkName) && landMarkType.ToString().ToLower().Contains(alMarkName))
                {
                    result = (LandmarkType)landMarkType;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Builds one DataSet for a log context, with one sample per pass entry, and adds it to the
        /// session. The optional processSample callback adds operation-specific values to each
        /// sample before it is stored. Nothing is added unless at least one stream of this
        /// operation type in the context is valid.
        /// </summary>
        private void ImportDatasets(Session session, AgLVLogContext alLogContext, Action<DataSet, SampleBuilder, IEnumerable<AgLVLogDataStream>, IEnumerable<Tuple<AgLVLogDSSample, AgLVLogDSSample>>> processSample = null)
        {
            if (alLogContext?.LogDataStreamList?.Where(lds => lds.OperationType == _alOperationType)?.Any(lds => lds.StreamObjectsValid) == true)
            {
                // The dataset key joins the log group ID, load ID and context sequence number, for
                // example DataSet_{group}_{load}_3. Its UpdatedUTC is the load's start time.
                var dataset = new DataSet(string.Format("DataSet_{0}_{1}_{2}", alLogContext.LogGroup.LogGroupID, alLogContext.LoadID, alLogContext.SequenceNumber))
                {
                    UpdatedUTC = alLogContext.LoadObject.StartTime
                };

                // The builder is disposed at the end of the using block before the dataset is
                // added to the session, so all samples must be added inside it.
                using (var builder = dataset.Samples.Open())
                {
                    var alDataStreams = alLogContext.LogDataStreamList.Where(lds => lds.OperationType == _alOperationType);
                    // The first stream of this operation type decides whether there are samples,
                    // and supplies the delays and the sample interval for all streams of the
                    // context.
                    var alDataLogStream = alDataStreams.FirstOrDefault();
                    if (alDataLogStream.SampleList.Any())
                    {
                        // Harvest imports with Override set in the reader settings use the
                        // configured yield, start and stop delays. All other imports use the
                        // controller delays logged on the stream, in seconds.
                        bool override_delays = _alOperationType == AgLVOperationType.agl_oper_harvesting && _readerSettings.CombineDynamicsSetup.Override;
                        double dataDelay = override_delays ? _readerSettings.CombineDynamicsSetup.YieldDelay : alDataLogStream.DeviceControllerDataDelay.TotalSeconds;
                        double startDelay = override_delays ? _readerSettings.CombineDynamicsSetup.StartDelay : alDataLogStream.DeviceControllerStartDelay.TotalSeconds;
                        double stopDelay = override_delays ? _readerSettings.CombineDynamicsSetup.StopDelay : alDataLogStream.DeviceControllerStopDelay.TotalSeconds;

                        // Streams are ordered by LogStreamID before passes are built. The
                        // callbacks rely on this order to pair stream number i with tuple number i
                        // of each entry.
                        var alOrderedLogDataStreams = alDataStreams.OrderBy(lds => lds.LogStreamID);
                        foreach (var passList in GetPassSampleList(alOrderedLogDataStreams, dataDelay, startDelay, stopDelay))
                        {
                            for (int i = 0; i < passList.Count(); i++)
                            {
                                // Each pass entry is a list of tuples. Its first tuple supplies
                                // the timestamp, position, heading, area status and distance, and
                                // the tuples' Item1 values are summed for the width.
                                var list = passList.ElementAtOrDefault(i);
                                var spatialSample = list?.FirstOrDefault()?.Item1;
                                var dataSample = list?.FirstOrDefault()?.Item2;
                                if (spatialSample != null && dataSample != null)
                                {
                                    bool activeSwath = spatialSample.AreaCount == AgLVLogAreaCountStatusType.ACTIVE;
                                    // Total width is the sum of ActiveSwathWidth over all non-null
                                    // Item1 samples of the entry, so two streams of 6 m each give
                                    // 12.
                                    double totalWidth = list.Select(t => t.Item1).Where(lds => lds != null).Sum(lds => lds.ActiveSwathWidth);
                                    float sampleInterval = alDataLogStream.SampleInterval;
                                    double duration = spatialSample.Distance;
                                    double elevation = spatialSample.Position.Height;
                                    double heading = spatialSample.Heading;
                                    var sampleBuilder = new SampleBuilder
                                    {
                                        CreatedUTC = spatialSample.TimeStamp,
                                        Geometry = spatialSample.Position.ToFarmModel()
                                    };

                                    // Engaged is 1 only when the area count status is ACTIVE.
                                    // Duration takes the stream's sample interval and Distance
                                    // takes the sample's Distance.
                                    AddSampleValue(dataset, sampleBuilder, SensorType.Engaged, activeSwath ? 1 : 0);
                                    AddSampleValue(dataset, sampleBuilder, SensorType.Duration, sampleInterval);
                                    AddSampleValue(dataset, sampleBuilder, SensorType.Distance, duration);
                                    AddSampleValue(dataset, sampleBuilder, SensorType.Width, totalWidth);
                                    AddSampleValue(dataset, sampleBuilder, SensorType.Elevation, elevation);
                                    AddSampleValue(dataset, sampleBuilder, SensorType.Heading, heading);

                                    // The callback runs after the common values are added and
                                    // before the sample is stored, so the values it adds belong to
                                    // the same sample.
                                    processSample?.Invoke(dataset, sampleBuilder, alOrderedLogDataStreams, list);

                                    builder.Add(sampleBuilder);
                                }
                            }
                        }
                    }
                    else
                    {
                        // When the first stream has no samples, the dataset still gets one sample,
                        // stamped with the load's start time and placed at Point(0, 0, 0).
                        var sampleBuilder = new SampleBuilder
                        {
                            CreatedUTC = alLogContext.LoadObject.StartTime,
                            Geometry = new Point(0, 0, 0)
                        };
                        builder.Add(sampleBuilder);
                    }
                }

                session.DataSets.Add(dataset);
            }
        }

        /// <summary>
        /// Trims one finished pass and appends it to alPassList. It removes up to
        /// numStartDelayOffsets samples from the front and up to numStopDelayOffsets from the back,
        /// then wraps each remaining tuple in a one-element array. Example: 10 samples with 2 start
        /// and 3 stop offsets keep samples 3 to 7. The tempPassList argument is changed in place,
        /// and a pass trimmed to nothing is not added.
        /// </summary>
        private static void SavePass(List<Tuple<AgLVLogDSSample, AgLVLogDSSample>> tempPassList, int numStartDelayOffsets, int numStopDelayOffsets, List<IEnumerable<IEnumerable<Tuple<AgLVLogDSSample, AgLVLogDSSample>>>> alPassList)
        {
            if (tempPassList.Any())
            {
                int start = Math.Min(numStartDelayOffsets, tempPassList.Count);
                tempPassList.RemoveRange(0, start);

                if (numStopDelayOffsets > 0)
                {
                    int stop = Math.Min(numStopDelayOffsets, tempPassList.Count);
                    tempPassList.RemoveRange(tempPassList.Count - stop, stop);
                }

                var list = tempPassList.Select(s => new Tuple<AgLVLogDSSample, AgLVLogDSSample>[] { s });

                if (list.Any())
                {
                    alPassList.Add(list.ToList());
                }
            }
        }

        /// <summary>
        /// Adds harvest totals once per crop type, then builds each context's dataset with grain
        /// flow and moisture values added by a callback. Streams are taken once per LogStreamID,
        /// keeping the first of each group.
        /// </summary>
        private void ImportSessionHarvest(Summary summary, Session session, IEnumerable<AgLVLogContext> alLogContexts)
        {
            var alDataStreams = alLogContexts.SelectMany(lc => lc.LogDataStreamList).Where(lds => lds.OperationType == _alOperationType);
            var alOrderedLogDataStreams = alDataStreams.GroupBy(lds => lds.LogStreamID)
                .Select(g => g.FirstOrDefault());
            if (alOrderedLogDataStreams.Any())
            {
                // Only the first stream per crop type adds totals; later streams with the same
                // crop type are skipped entirely.
                List<AgLVProductCropType> uniqueCommodityIds = new List<AgLVProductCropType>();
                foreach (var alLogDataStream in alOrderedLogDataStreams)
                {
                    AgLVObjMgmtProductHarvested alProduct = alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Product) as AgLVObjMgmtProductHarvested;
                    if (alProduct != null && !uniqueCommodityIds.Any(t => t == alProduct.CropType))
                    {
                        uniqueCommodityIds.Add(alProduct.CropType);

                        // The dry mass total from the load messages becomes the crop's reported
                        // quantity, and the stream's AreaCovered is added as its reported area.
                        var loadMessage = alLogDataStream.LoadMsgValueList?
                            .Where(lmv => lmv.MessageID.DDIValue == MessageDDIHelper.GetValue(MessageDDI.YieldTotalDryMass))?.FirstOrDefault();
                        if (loadMessage != null)
                        {
                            Product sessionCommodity = ALExtensionSummary.GetOrCreateCommodity(summary, alProduct.CropType);
                            ProductUse sessionCommodityUse = ALExtensionSession.GetOrCreateProductUse(session, sessionCommodity, summary);
                            sessionCommodityUse.QuantityTotals.AddReported(loadMessage.LoadDataValue);
                            sessionCommodityUse.AreaTotals.AddReported(alLogDataStream.AreaCovered);
                        }

                        var loadMessageYieldMass = alLogDataStream.LoadMsgValueList?
                            .Where(lmv => lmv.MessageID.DDIValue == MessageDDIHelper.GetValue(MessageDDI.YieldTotalMass))?.FirstOrDefault();
                        if (loadMessageYieldMass != null)
                        {
                            // The previous wet mass total is read before Sum adds the new one,
                            // because the moisture average below weights by the old and new masses
                            // separately.
                            var totalMassReported = session.Properties.Get("YIELD_TOTAL_WET_MASS", 0.0);
                            var newTotalMassReported = loadMessageYieldMass.LoadDataValue;
                            session.Properties.Sum("YIELD_TOTAL_WET_MASS", newTotalMassReported);

                            var averageMoisture = session.Properties.Get("YIELD_WAVG_MOISTURE", 0.0);
                            // Weighted moisture average: with 1000 already at 20 and 500 new at
                            // 14, the sums are 20000 and 7000, so the new average is 27000 / 1500
                            // = 18. A missing moisture message counts as 0.
                            var moistureSum = totalMassReported * averageMoisture;

                            var cropMoisture = alLogDataStream.LoadMsgValueList?
                                .Where(lmv => lmv.MessageID.DDIValue == MessageDDIHelper.GetValue(MessageDDI.CropMoisture))?.FirstOrDefault()?.LoadDataValue ?? 0;
                            var newMoistureSum = newTotalMassReported * cropMoisture;

                            var tempTotalMass = totalMassReported;
                            var tempNewTotalMass = newTotalMassReported;

                            // The guard skips the division when both masses are zero and leaves
                            // the stored average unchanged.
                            if (tempTotalMass + tempNewTotalMass != 0.0)
                            {
                                var newAverageMoisture = (moistureSum + newMoistureSum) / (tempTotalMass + tempNewTotalMass);
                                session.Properties.Update("YIELD_WAVG_MOISTURE", newAverageMoisture);
                            }
                        }
                    }
                }
            }

            foreach (var logContext in alLogContexts)
            {
                // The callback pairs the i-th ordered stream with the i-th tuple of the entry. It
                // only handles streams whose product is a harvested product and whose tuple has an
                // Item2 sample.
                ImportDatasets(session, logContext, (dataset, sampleBuilder, alOrderedLogDataStreams, alSampleTuples) =>
                {
                    for (int i = 0; i < alOrderedLogDataStreams.Count(); i++)
                    {
                        var alDataStream = alOrderedLogDataStreams.ElementAtOrDefault(i);
                        var sampleTuple = alSampleTuples.ElementAtOrDefault(i);
                        var dataSample = sampleTuple.Item1;
                        var spatialSample = sampleTuple.Item2;

                        if (alDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Product) is AgLVObjMgmtProductHarvested && spatialSample != null)
                        {
                            // Joins Item2 and Item1 segments by section number and keeps pairs
                            // where the Item1 segment is ACTIVE. It then takes all sample values
                            // of the matching Item2 segments.
                            var sampleValues = from ss in spatialSample.SampleSegmentList
                                               join ds in dataSample.SampleSegmentList on ss.SectionNumber equals ds.SectionNumber
                                               where ds.SectionReportedStatus == AgLVLogSectionStatusType.ACTIVE
                                               from sampleValue in ss.SampleValueList
                                               select sampleValue;

                            if (sampleValues.Any())
                            {
                                // Grain flow is the sum of the converted yield-mass-per-time
                                // channel values over the active sections. Example: sections
                                // logging 2.5 and 3.0 give 5.5.
                                var yieldMassPerTimeSum = sampleValues
                                    .Select(sampleValue => new
                                    {
                                        sampleValue,
                                        messageId = sampleValue.SampleValueInfo.MessageID
                                    })
                                    .Where(b => b.messageId.MessageType == AgLVMessageIDType.CHANNEL_TYPE && b.messageId.DDIValue == MessageDDIHelper.GetValue(MessageDDI.YieldMassPerTime))
                                    .Sum(b => b.messageId.GetConvertedValue(b.sampleValue.DataValue));

                                // Moisture is the mean of the converted moisture channel values.
                                // DefaultIfEmpty makes it 0 when no moisture channel is present,
                                // instead of Average throwing.
                                var moistureAvg = sampleValues
                                    .Select(sampleValue => new
                                    {
                                        sampleValue,
                                        messageId = sampleValue.SampleValueInfo.MessageID
                                    })
                                    .Where(b => b.messageId.MessageType == AgLVMessageIDType.CHANNEL_TYPE && b.messageId.DDIValue == MessageDDIHelper.GetValue(MessageDDI.CropMoisture))
                                    .Select(b => b.messageId.GetConvertedValue(b.sampleValue.DataValue))
                                    .DefaultIfEmpty()
                                    .Average();
                                // Each harvested stream adds its own grain flow and moisture pair
                                // to the same sample, so one sample may hold several values for
                                // these sensors.
                                AddSampleValue(dataset, sampleBuilder, SensorType.GrainFlow, yieldMassPerTimeSum);
                                AddSampleValue(dataset, sampleBuilder, SensorType.GrainMoisture, moistureAvg);
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Builds section channels for each stream, totals each product once, then builds each
        /// context's dataset with per-section applied-rate values. The section lookup and channel
        /// map made here are shared by every dataset of the call.
        /// </summary>
        private void ImportSessionApplication(Summary summary, Session session, IEnumerable<AgLVLogContext> alLogContexts)
        {
            var sectionLookup = new Dictionary<string, ISection>();
            // Maps LogStreamID to the channel uses built from that stream's sections. Streams are
            // grouped by LogStreamID first, so Add never meets a duplicate key.
            var channelUseMap = new Dictionary<Guid, IEnumerable<SensorChannelUse>>();
            var alDataStreams = alLogContexts.SelectMany(lc => lc.LogDataStreamList).Where(lds => lds.OperationType == _alOperationType);
            var alOrderedLogDataStreams = alDataStreams.GroupBy(lds => lds.LogStreamID)
                .Select(g => g.FirstOrDefault());
            if (alOrderedLogDataStreams.Any())
            {
                List<Guid> commodityIds = new List<Guid>();
                foreach (var alLogDataStream in alOrderedLogDataStreams)
                {
                    // Channels are built for every stream before the product check, so each stream
                    // has a map entry even when its product was already totalled.
                    IEnumerable<SensorChannelUse> channelUses = CreateChannels(alLogDataStream, sectionLookup);
                    channelUseMap.Add(alLogDataStream.LogStreamID, channelUses);

                    AgLVObjMgmtProduct alProduct = alLogDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Product) as AgLVObjMgmtProduct;
                    Guid productId = alProduct?.ObjectID ?? Guid.Empty;
                    Product sessionProduct = ALExtensionSummary.GetOrCreateProduct(summary, productId, _alFileReader);
                    // Products are totalled once per product ID; streams with no linked product
                    // share Guid.Empty and are totalled once together.
                    if (sessionProduct != null && !commodityIds.Any(id => id == productId))
                    {
                        commodityIds.Add(productId);
                        ProductUse sessionCommodityUse = ALExtensionSession.GetOrCreateProductUse(session, sessionProduct, summary);

                        var areaReported = alLogDataStream.AreaCovered / 10000.0;
                        double quantityReported = 0.0;

                        var rate = alLogDataStream.LoadMsgValueList?
                            .Where(lmv => IsRateMessageDDI(lmv.MessageID.DDIValue))
                            .FirstOrDefault();
                        var total = alLogDataStream.LoadMsgValueList?
                            .Where(lmv => IsTotalMessageDDI(lmv.MessageID.DDIValue))
                            .FirstOrDefault();
                        var population = alLogDataStream.LoadMsgValueList?
                            .Where(lmv => IsPopulationMessageDDI(lmv.MessageID.DDIValue))
                            .FirstOrDefault();

                        // Quantity priority: rate times sample interval, then the total message,
                        // then population. Each source is used only while the quantity is still 0.
                        // Example: a rate of 3 and an interval of 2 give 6, and the total is not
                        // read. A rate of 0 falls through to the total.
                        if (quantityReported == 0.0 && rate != null)
                        {
                            quantityReported = rate.LoadDataValue * alLogDataStream.SampleInterval;
                        }

                        if (quantityReported == 0.0 && total != null)
                        {
                            quantityReported = total.LoadDataValue;
                        }

                        if (quantityReported == 0.0 && population != null)
                        {
                            quantityReported = population.LoadDataValue;
                        }

                        sessionCommodityUse.QuantityTotals.AddReported(quantityReported);
                        sessionCommodityUse.AreaTotals.AddReported(areaReported);
                    }
                }
            }

            // Rate sensors are shared by every context in this call, so all datasets of the
            // session use the same Sensor object for each product form.
            List<Sensor> sensorList = new List<Sensor>();
            foreach (var logContext in alLogContexts)
            {
                ImportDatasets(session, logContext, (dataset, sampleBuilder, alOrderedLogDataStreams, alSampleTuples) =>
                {
                    for (int i = 0; i < alOrderedLogDataStreams.Count(); i++)
                    {
                        var alDataStream = alOrderedLogDataStreams.ElementAtOrDefault(i);
                        var sampleTuple = alSampleTuples.ElementAtOrDefault(i);
                        var dataSample = sampleTuple.Item1;
                        var spatialSample = sampleTuple.Item2;

                        // Uses the i-th ordered stream with the i-th tuple of the entry. Item2 is
                        // read for the segment geometry and must be present; Item1 is passed on to
                        // GetApplicationValue.
                        AgLVObjMgmtProduct alProduct = (AgLVObjMgmtProduct)alDataStream.FindLinkedObject(AgLVLogDataStreamObjectType.Product);
                        Guid productId = alProduct?.ObjectID ?? Guid.Empty;
                        Product product = ALExtensionSummary.GetOrCreateProduct(summary, productId, _alFileReader);
                        if (product != null && spatialSample != null)
                        {
                            // Rate units come from the product's management units. A missing
                            // product falls back to an AgLVUnit built from the default unit
                            // symbol.
                            Units productRateUnits = (alProduct?.ManagementUnits ?? new AgLVUnit(default(AgLVUnit.UnitSymbolType))).GetProductRateUnits();

                            // The sensor key is the product form followed by "Rate", so products
                            // of the same form share one sensor. Its units come from whichever
                            // product created it first.
                            Sensor sensor = GetOrCreateSensor(sensorList, product.Form + "Rate", SensorType.AppliedRate, productRateUnits);
                            var sectionGroups = spatialSample.SampleSegmentList.GroupBy(seg => seg.SectionNumber);

                            // channelUses stays null when no channels were built for this stream.
                            channelUseMap.TryGetValue(alDataStream.LogStreamID, out IEnumerable<SensorChannelUse> channelUses);
                            // Three layouts are handled. If any section number has more than one
                            // segment, each active segment becomes a subsection of a forced parent
                            // section with its own value. If there are several sections of one
                            // segment each, each section with an active segment gets one value.
                            // With a single section and segment, one value is stored with no
                            // section or channels.
                            if (sectionGroups.Count() > 1 || sectionGroups.Any(s => s.Count() > 1))
                            {
                                if (sectionGroups.Any(s => s.Count() > 1))
                                {
                                    foreach (var alGroup in sectionGroups.Where(s => s.Any(seg => seg.SectionReportedStatus == AgLVLogSectionStatusType.ACTIVE)))
                                    {
                                        var parent = GetOrAddSection(sectionLookup, alGroup, forceSubsections: true) as Section;
                                        foreach (var spatSampleSeg in alGroup.Where(seg => seg.SectionReportedStatus == AgLVLogSectionStatusType.ACTIVE))
                                        {
                                            var section = GetOrAddSubSection(sectionLookup, parent, spatSampleSeg);
                                            double? averageRate = GetApplicationValue(alDataStream, spatialSample, dataSample, spatSampleSeg);
                                            AddSampleValue(dataset, sampleBuilder, sensor, channelUses, section, product, averageRate);
                                        }
                                    }
                                }
                                else
                                {
                                    foreach (var alGroup in sectionGroups.Where(s => s.Any(seg => seg.SectionReportedStatus == AgLVLogSectionStatusType.ACTIVE)))
                                    {
                                        var section = GetOrAddSection(sectionLookup, alGroup, forceSubsections: false);
                                        // Each group holds one segment here, and the group was
                                        // chosen because that segment is active, so FirstOrDefault
                                        // picks it.
                                        double? averageRate = GetApplicationValue(alDataStream, spatialSample, dataSample, alGroup.FirstOrDefault());
                                        AddSampleValue(dataset, sampleBuilder, sensor, channelUses, section, product, averageRate);
                                    }
                                }
                            }
                            else
                            {
                                // A sample with no active segment passes null, so
                                // GetApplicationValue returns null and AddSampleValue stores
                                // nothing.
                                var alSampleSegment = spatialSample.SampleSegmentList?.FirstOrDefault(seg => seg.SectionReportedStatus == AgLVLogSectionStatusType.ACTIVE);
                                double? averageRate = GetApplicationValue(alDataStream, spatialSample, dataSample, alSampleSegment);
                                AddSampleValue(dataset, sampleBuilder, sensor, channelUses: null, section: null, product, averageRate);
                            }
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Turns one segment's channel values into a per-area value, or null. Rate channels are
        /// summed. Otherwise total channels, or failing that population, are summed and divided by
        /// the sample interval, which counts as 1 when zero or negative. The result is then scaled
        /// by interval / (distance × swath width).
        /// </summary>
        private static double? GetApplicationValue(AgLVLogDataStream alLogDataStream, AgLVLogDSSample alSpatialSample, AgLVLogDSSample alDataSample, AgLVLogDSSampleSegment alSampleSegment)
        {
            double? result = null;

            // A missing segment gives null, which AddSampleValue skips.
            if (alSampleSegment == null)
            {
                return result;
            }

            var sampleValues = alSampleSegment.SampleValueList
                .Select(sampleValue => new
                {
                    sampleValue,
                    messageId = sampleValue.SampleValueInfo.MessageID
                })
                .Where(b => b.messageId.MessageType == AgLVMessageIDType.CHANNEL_TYPE)
                .Select(b => b.sampleValue);

            // Rates win over totals, and totals over population, so a segment logging both a rate
            // and a total only uses the rate.
            if (sampleValues.Any(sv => IsRateMessageDDI(sv.SampleValueInfo.MessageID.DDIValue)))
            {
                result = sampleValues
                    .Select(sampleValue => new
                    {
                        sampleValue,
                        messageId = sampleValue.SampleValueInfo.MessageID
                    })
                    .Where(b => IsRateMessageDDI(b.messageId.DDIValue))
                    .Select(b => b.sampleValue.DataValue)
                    .Sum();
            }
            else if (sampleValues.Any(sv => IsTotalMessageDDI(sv.SampleValueInfo.MessageID.DDIValue)))
            {
                double total = sampleValues
                    .Select(sampleValue => new
                    {
                        sampleValue,
                        messageId = sampleValue.SampleValueInfo.MessageID
                    })
                    .Where(b => IsTotalMessageDDI(b.messageId.DDIValue))
                    .Select(b => b.sampleValue.DataValue)
                    .Sum();

                var countOfPasses = alLogDataStream.SampleInterval > 0 ? alLogDataStream.SampleInterval : 1;
                // Rate = Total / Seconds
                result = total / countOfPasses;
            }
            else if (sampleValues.Any(sv => sv.SampleValueInfo.MessageID.DDIValue == MessageDDIHelper.GetValue(MessageDDI.Population)))
            {
                double total = sampleValues
                    .Select(sampleValue => new
                    {
                        sampleValue,
                        messageId = sampleValue.SampleValueInfo.MessageID
                    })
                    .Where(b => b.messageId.DDIValue == MessageDDIHelper.GetValue(MessageDDI.Population))
                    .Select(b => b.sampleValue.DataValue)
                    .Sum();

                var countOfPasses = alLogDataStream.SampleInterval > 0 ? alLogDataStream.SampleInterval : 1;
                result = total / countOfPasses;
            }

            // Example: a rate sum of 4, an interval of 1, a distance of 2 and a width of 10 give 4
            // × 1 / 20 = 0.2. A total of 6 with an interval of 2 gives 3 first, then 3 × 2 / (3 ×
            // 4) = 0.5 for a distance of 3 and a width of 4.
            double tempWidth = alSpatialSample.Distance * alSampleSegment.ActiveSwathWidth;
            // Zero distance or zero width makes the factor 0, so a non-null result becomes 0. A
            // null result stays null through the lifted multiplication.
            double countOfRates = tempWidth != 0 ? ((double)alLogDataStream.SampleInterval) / tempWidth : 0;

            return result * countOfRates;
        }

        /// <summary>
        /// Finds a sensor in the list by Key, or creates one with the given type, units and name
        /// and appends it. An existing sensor is returned as is, even when different units or a
        /// different name are passed.
        /// </summary>
        private Sensor GetOrCreateSensor(IList<Sensor> sensorList, string key, SensorType sensorType, Units units, string name = null)
        {
            Sensor sensor = sensorList.FirstOrDefault(s => s.Key == key);
            if (sensor == null)
            {
                sensor = Sensor.CreateSensor(key, sensorType, units, name);
                sensorList.Add(sensor);
            }
            return sensor;
        }

        /// <summary>
        /// True for the mass, volume and count per-time application DDIs; GetApplicationValue and
        /// the product totals treat these values as rates.
        /// </summary>
        private static bool IsRateMessageDDI(ushort ddi)
        {
            return ddi == MessageDDIHelper.GetValue(MessageDDI.ApplicationMassPerTime) ||
               ddi == MessageDDIHelper.GetValue(MessageDDI.ApplicationVolumePerTime) ||
               ddi == MessageDDIHelper.GetValue(MessageDDI.ApplicationCountPerTime);
        }

        /// <summary>
        /// True for the mass, volume and count total application DDIs; these are used only when no
        /// rate is present.
        /// </summary>
        private static bool IsTotalMessageDDI(ushort ddi)
        {
            return ddi == MessageDDIHelper.GetValue(MessageDDI.ApplicationTotalMass) ||
               ddi == MessageDDIHelper.GetValue(MessageDDI.ApplicationTotalVolume) ||
               ddi == MessageDDIHelper.GetValue(MessageDDI.ApplicationTotalCount);
        }

        /// <summary>
        /// Population is the last fallback in both the product totals and GetApplicationValue.
        /// </summary>
        private static bool IsPopulationMessageDDI(ushort ddi)
        {
            return ddi == MessageDDIHelper.GetValue(MessageDDI.Population);
        }

        /// <summary>
        /// Builds one channel use per section number from the stream's first sample. Each channel
        /// holds that section and, when subsections are forced, its subsections. The sections are
        /// also merged into the shared lookup so later samples find the same objects.
        /// </summary>
        private static IEnumerable<SensorChannelUse> CreateChannels(AgLVLogDataStream alLogDataStream, Dictionary<string, ISection> sectionLookup)
        {
            List<SensorChannelUse> list = new List<SensorChannelUse>();
            // Only the first sample's segments define the channels. A stream with no samples
            // yields an empty list.
            var sectionGroups = alLogDataStream.SampleList.FirstOrDefault()?.SampleSegmentList.GroupBy(seg => seg.SectionNumber);
            if (sectionGroups == null)
            {
                return list.AsEnumerable();
            }
            // If any section number has more than one segment, every section gets subsections,
            // even those with a single segment.
            bool forceSubsections = sectionGroups.Any(s => s.Count() > 1);
            foreach (var alGroup in sectionGroups)
            {
                // A fresh dictionary per group collects just this section and its subsections.
                // They are copied into the shared lookup and also become the channel's sections.
                Dictionary<string, ISection> channelSections = new Dictionary<string, ISection>();
                var _ = GetOrAddSection(channelSections, alGroup, forceSubsections);
                sectionLookup.AddRange(channelSections, true);
                // GetOrAddSection adds nothing for a section narrower than 0.01, so such a section
                // gets no channel use.
                if (channelSections.Any())
                {
                    SensorChannelUse channelUse = new SensorChannelUse();
                    channelUse.Sections.AddRange(channelSections.Select(s => s.Value));
                    list.Add(channelUse);
                }
            }

            return list.AsEnumerable();
        }

        /// <summary>
        /// Combines all segments of one section number into one Section keyed by its rounded
        /// geometry and returns it. Returns null for an empty group or a width below 0.01. It also
        /// adds a subsection per segment when forced or when the group has several segments.
        /// </summary>
        private static ISection GetOrAddSection(Dictionary<string, ISection> sectionLookup, IGrouping<ushort, AgLVLogDSSampleSegment> alSection, bool forceSubsections)
        {
            if (!alSection.Any())
            {
                return null;
            }
            // Width spans from the leftmost left edge to the rightmost right edge, and center is
            // the midpoint of that span. Example: left edges -3 and -1 and right edges -1 and 1
            // give a width of 4 and a center of -1. The length and in-line offset do the same
            // along the front and rear offsets.
            double width = alSection.Max(ss => ss.SegmentInfo.RightEdgeYOffset) - alSection.Min(ss => ss.SegmentInfo.LeftEdgeYOffset);
            double center = alSection.Min(ss => ss.SegmentInfo.LeftEdgeYOffset) + (width / 2);
            double length = Math.Abs(alSection.Max(ss => ss.SegmentInfo.FrontPtXOffset) - alSection.Min(ss => ss.SegmentInfo.RearPtXOffset));
            double inline = alSection.Min(ss => ss.SegmentInfo.RearPtXOffset) + (length / 2);

            // The reader library sometimes does not set section widths correctly,
            // ignore sections with a width that is close to zero.
            if (width < 0.01)
            {
                return null;
            }

            ushort sectionNumber = alSection.First().SegmentInfo.SectionNumber;

            // Geometry is formatted with N3, so sections whose number and offsets agree to three
            // decimals share one key and one Section object.
            string key = $"Section{sectionNumber}_{width:N3}_{center:N3}_{inline:N3}";
            // GetOrAdd calls the factory only for a new key, so the first Section stored under a
            // key is the one returned for every later matching group.
            var section = sectionLookup.GetOrAdd(key, _ => new Section(key)
            {
                CenterOffset = center,
                InLineOffset = inline,
                Width = width
            }) as Section;

            if (forceSubsections || alSection.Count() > 1)
            {
                foreach (var segment in alSection)
                {
                    GetOrAddSubSection(sectionLookup, section, segment);
                }
            }

            return section;
        }

        /// <summary>
        /// Builds or reuses a SubSection for one segment, with its center taken relative to the
        /// parent's center. Example: edges -3 and -1 give a width of 2 and a center of -2; under a
        /// parent centered at -1 the stored center is -1. Returns null for widths below 0.01.
        /// </summary>
        private static ISection GetOrAddSubSection(Dictionary<string, ISection> sectionLookup, Section section, AgLVLogDSSampleSegment alSegment)
        {
            double width = alSegment.SegmentInfo.RightEdgeYOffset - alSegment.SegmentInfo.LeftEdgeYOffset;
            double center = alSegment.SegmentInfo.LeftEdgeYOffset + (width / 2);
            double length = alSegment.SegmentInfo.FrontPtXOffset - alSegment.SegmentInfo.RearPtXOffset;
            double inline = alSegment.SegmentInfo.RearPtXOffset + (length / 2);

            center -= section.CenterOffset;

            // The reader library sometimes does not set section widths correctly,
            // ignore sections with a width that is close to zero.
            if (width < 0.01)
            {
                return null;
            }

            ushort sectionNumber = alSegment.SegmentInfo.SegmentNumber;

            // The key starts with the parent's key and adds the segment number and rounded
            // geometry, so equal segments under different parents stay separate.
            string key = $"{section.Key}_SubSection{sectionNumber}_{width:N3}_{center:N3}_{inline:N3}";
            return sectionLookup.GetOrAdd(key, _ => new SubSection(key)
            {
                Section = section,
                Width = width,
                CenterOffset = center,
                InLineOffset = inline
            });
        }

        /// <summary>
        /// Returns the dataset's SensorUse for the sensor, creating and adding it when none matches
        /// with ==. Any channel uses passed in and not yet on it are appended, so later calls can
        /// add channels to an existing use. Passing null channels leaves its channels unchanged.
        /// </summary>
        public static SensorUse GetOrCreateSensorUse(DataSet dataset, Sensor sensor, IEnumerable<SensorChannelUse> channelUses)
        {
            SensorUse sensorUse = dataset.SensorUses.FirstOrDefault(o => o.Sensor == sensor);
            if (sensorUse == null)
            {
                sensorUse = new SensorUse
                {
                    Sensor = sensor,
                };

                if (channelUses != null)
                {
                    sensorUse.ChannelUses.AddRange(channelUses);
                }

                dataset.SensorUses.Add(sensorUse);
            }
            
            if (channelUses != null)
            {
                foreach (var channelUse in channelUses)
                {
                    // Check if channel use should be updated
                    if (!sensorUse.ChannelUses.Contains(channelUse))
                    {
                        sensorUse.ChannelUses.Add(channelUse);
                    }
                }
            }

            return sensorUse;
        }

        /// <summary>
        /// Adds a value only when one is present, multiplied by conversion, which defaults to 1.
        /// The sensor use is fetched or created on the first value for that sensor in the dataset.
        /// </summary>
        private static void AddSampleValue(DataSet dataset, SampleBuilder sampleBuilder, Sensor sensor, IEnumerable<SensorChannelUse> channelUses, ISection section, Product product, double? value, double conversion = 1)
        {
            if (value.HasValue)
            {
                var sensorUse = GetOrCreateSensorUse(dataset, sensor, channelUses);
                var sampleValue = CreateSampleValue((Convert.ToDouble(value.Value) * conversion), sensorUse, product, section);
                sampleBuilder.SampleValues.Add(sampleValue);
            }
        }

        /// <summary>
        /// Uses the shared sensor from SensorLookup, with no channels, section or product; types
        /// missing from that table throw KeyNotFoundException.
        /// </summary>
        private static void AddSampleValue(DataSet dataset, SampleBuilder sampleBuilder, SensorType type, double? value, double conversion = 1)
        {
            Sensor sensor = SensorLookup[type];
            AddSampleValue(dataset, sampleBuilder, sensor, channelUses: null, section: null, product: null, value, conversion);
        }

        /// <summary>
        /// Wraps the value and its sensor use in a SensorUseValueBuilder and attaches the product
        /// and section; either may be null for the plain position and timing values.
        /// </summary>
        private static SampleValueBuilder CreateSampleValue(double value, SensorUse sensorUse, Product product, ISection section)
        {
            return new SampleValueBuilder
            {
                Product = product,
                Section = section,
                SensorUseValue = new SensorUseValueBuilder
                {
                    Value = value,
                    SensorUse = sensorUse
                }
            };
        }
    }
}
