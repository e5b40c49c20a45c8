/*
 * Turns one task from a CyleTo2 card into farm-model objects: a task, a session, product totals,
 * field conditions and a dataset of geo-located samples. The constructor stores the farm, field
 * and task SUIDs, fills display properties and registers dataset references; Read later looks the
 * objects up again by those SUIDs, builds the session, picks a reader by the kinds of datasets
 * present, then removes the references and drops the objects it held. During import, samples from
 * every dataset that share a sample ID become one model sample, and each value is attached to a
 * SensorUse cached per Sensor. The helper methods rely on fields that are set only inside Read, so
 * they work only while Read is running.
 */
namespace Brimeto.Ag.FarmModel.IXRAREX
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Brimeto.Ag.FarmModel.Extensions;
    using Brimeto.Ag.FarmModel.Spatial;
    using CyleTo2;

    /// <summary>
    /// Reads a single task. Subclasses can change the session name, the task key, name and type,
    /// the datasets used and how engagement is decided.
    /// </summary>
    public class IXRAREXTaskFile : IXRAREXFile
    {
        /// <summary>
        /// Shared SensorType-to-Sensor table. GetOrAddSensorUse indexes it directly, so adding a
        /// value for a SensorType with no entry here throws KeyNotFoundException. Because the field
        /// is static, every instance uses the same Sensor objects, which lets the per-instance
        /// SensorUse cache key on them.
        /// </summary>
        private static readonly IDictionary<SensorType, Sensor> SensorLookup = new Dictionary<SensorType, Sensor>
        {
            { SensorType.Duration, Sensor.CreateSensor("Duration", SensorType.Duration, null, null) },
            { SensorType.Distance, Sensor.CreateSensor("Distance", SensorType.Distance, null, null) },
            { SensorType.Width, Sensor.CreateSensor("Width", SensorType.Width, null, null) },
            { SensorType.Elevation, Sensor.CreateSensor("Elevation", SensorType.Elevation, null, null) },
            { SensorType.Heading, Sensor.CreateSensor("Heading", SensorType.Heading, null, null) },

            { SensorType.Engaged, Sensor.CreateSensor("Engaged", SensorType.Engaged, null, null) },
            { SensorType.GpsQuality, Sensor.CreateSensor("MachineGpsData/GPSQuality", SensorType.GpsQuality, null, null) },
            { SensorType.Productivity, Sensor.CreateSensor("ExtendedVehiclePerformance/Productivity", SensorType.Productivity, null, null) },
            { SensorType.FuelEfficiency, Sensor.CreateSensor("ExtendedVehiclePerformance/FuelEfficiency", SensorType.FuelEfficiency, null, null) },
            { SensorType.EngineLoad, Sensor.CreateSensor("VehiclePerformance/EngineLoad", SensorType.EngineLoad, null, null) },
            { SensorType.EnginePower, Sensor.CreateSensor("VehiclePerformance/EnginePower", SensorType.EnginePower, null, null) },
            { SensorType.FuelEconomy, Sensor.CreateSensor("VehiclePerformance/FuelEconomy", SensorType.FuelEconomy, null, null) },
            { SensorType.FuelUsed, Sensor.CreateSensor("VehiclePerformance/FuelUsed", SensorType.FuelUsed, null, null) },
            { SensorType.PTOLoad, Sensor.CreateSensor("VehiclePerformance/PTOLoad", SensorType.PTOLoad, null, null) },
            { SensorType.TransmissionLoad, Sensor.CreateSensor("VehiclePerformance/TransmissionLoad", SensorType.TransmissionLoad, null, null) },
            { SensorType.WheelSlip, Sensor.CreateSensor("VehiclePerformance/Slip", SensorType.WheelSlip, null, null) },
            { SensorType.BaseCutterPressure, Sensor.CreateSensor("ExtendedVehiclePerformance/BaseCutterPressure", SensorType.BaseCutterPressure, null, null) },
            { SensorType.BaseCutterMode, Sensor.CreateSensor("ExtendedVehiclePerformance/BaseCutterMode", SensorType.BaseCutterMode, null, null) },
            { SensorType.BatteryVoltage, Sensor.CreateSensor("ExtendedVehiclePerformance/BatteryVoltage", SensorType.BatteryVoltage, null, null) },
            { SensorType.ConveyorRPMs, Sensor.CreateSensor("ExtendedVehiclePerformance/ConveyorRPMs", SensorType.ConveyorRPMs, null, null) },
            { SensorType.CoolantTemperature, Sensor.CreateSensor("ExtendedVehiclePerformance/CoolantTemperature", SensorType.CoolantTemperature, null, null) },
            { SensorType.EngineOilPressure, Sensor.CreateSensor("ExtendedVehiclePerformance/EngineOilPressure", SensorType.EngineOilPressure, null, null) },
            { SensorType.EngineRPMs, Sensor.CreateSensor("ExtendedVehiclePerformance/EngineRPMs", SensorType.EngineRPMs, null, null) },
            { SensorType.FanSpeedRPMs, Sensor.CreateSensor("ExtendedVehiclePerformance/FanSpeedRPMs", SensorType.FanSpeedRPMs, null, null) },
            { SensorType.EngineOilLevelLow, Sensor.CreateSensor("ExtendedVehiclePerformance/EngineOilLevelLow", SensorType.EngineOilLevelLow, null, null) },
            { SensorType.HydraulicOilLevelLow, Sensor.CreateSensor("ExtendedVehiclePerformance/HydraulicOilLevelLow", SensorType.HydraulicOilLevelLow, null, null) },
            { SensorType.CoolantTemperatureOOR, Sensor.CreateSensor("ExtendedVehiclePerformance/CoolantTemperatureOOR", SensorType.CoolantTemperatureOOR, null, null) },
            { SensorType.EngineOilPressureOOR, Sensor.CreateSensor("ExtendedVehiclePerformance/EngineOilPressureOOR", SensorType.EngineOilPressureOOR, null, null) },
            { SensorType.HydraulicOilTemperature, Sensor.CreateSensor("ExtendedVehiclePerformance/HydraulicOilTemperature", SensorType.HydraulicOilTemperature, null, null) },
            { SensorType.ChopperHydraulicPressure, Sensor.CreateSensor("ExtendedVehiclePerformance/ChopperHydrPress", SensorType.ChopperHydraulicPressure, null, null) },
            { SensorType.HydraulicOilTemperatureOOR, Sensor.CreateSensor("ExtendedVehiclePerformance/HydraulicOilTemperatureOOR", SensorType.HydraulicOilTemperatureOOR, null, null) },
            { SensorType.AirFilterStatusOK, Sensor.CreateSensor("ExtendedVehiclePerformance/AirFilterStatusOK", SensorType.AirFilterStatusOK, null, null) },
            { SensorType.FuelFilterStatusOK, Sensor.CreateSensor("ExtendedVehiclePerformance/FuelFilterStatusOK", SensorType.FuelFilterStatusOK, null, null) },
            { SensorType.IdleDuration, Sensor.CreateSensor("MachineIdleEvents/IdleDuration", SensorType.IdleDuration, null, null) },
            { SensorType.OilFilterStatusOK, Sensor.CreateSensor("ExtendedVehiclePerformance/OilFilterStatusOK", SensorType.OilFilterStatusOK, null, null) },
            { SensorType.IdleReason, Sensor.CreateSensor("MachineIdleEvents/IdleReason", SensorType.IdleReason, null, null) },
            { SensorType.ConcaveSetting, Sensor.CreateSensor("ExtendedVehiclePerformance/ConcaveSetting", SensorType.ConcaveSetting, null, null) },
            { SensorType.UnloadAugerStatus, Sensor.CreateSensor("ExtendedVehiclePerformance/UnloadAugerStatus", SensorType.UnloadAugerStatus, null, null) },
            { SensorType.Sieve1Setting, Sensor.CreateSensor("ExtendedVehiclePerformance/Sieve1Setting", SensorType.Sieve1Setting, null, null) },
            { SensorType.Sieve2Setting, Sensor.CreateSensor("ExtendedVehiclePerformance/Sieve2Setting", SensorType.Sieve2Setting, null, null) },
            { SensorType.ElevatorStatus, Sensor.CreateSensor("ExtendedVehiclePerformance/ElevatorStatus", SensorType.ElevatorStatus, null, null) },
            { SensorType.PowerSetting, Sensor.CreateSensor("ExtendedVehiclePerformance/PowerSetting", SensorType.PowerSetting, null, null) },
            { SensorType.InWork, Sensor.CreateSensor("ExtendedVehiclePerformance/WorkStatus", SensorType.InWork, null, null) },
            { SensorType.CoolantLevelLow, Sensor.CreateSensor("ExtendedVehiclePerformance/CoolantLevelLow", SensorType.CoolantLevelLow, null, null) },
            { SensorType.SoftwareEmergencyStopCode, Sensor.CreateSensor("ExtendedVehiclePerformance/SoftwareEmergencyStopCode", SensorType.SoftwareEmergencyStopCode, null, null) },
            { SensorType.GrainFlow, Sensor.CreateSensor("GrainFlow", SensorType.GrainFlow, null, null) },
            { SensorType.GrainMoisture, Sensor.CreateSensor("GrainMoisture", SensorType.GrainMoisture, null, null) },
            { SensorType.Singulation, Sensor.CreateSensor("Singulation", SensorType.Singulation, null, null) },
            { SensorType.Skips, Sensor.CreateSensor("Skips", SensorType.Skips, null, null) },
            { SensorType.Doubles, Sensor.CreateSensor("Doubles", SensorType.Doubles, null, null) },
            { SensorType.SpacingCV, Sensor.CreateSensor("SpacingCV", SensorType.SpacingCV, null, null) },
            { SensorType.DownForce, Sensor.CreateSensor("DownForce", SensorType.DownForce, null, null) },
            { SensorType.NetAppliedForce, Sensor.CreateSensor("NetAppliedForce", SensorType.NetAppliedForce, null, null) },
            { SensorType.GroundContact, Sensor.CreateSensor("GroundContact", SensorType.GroundContact, null, null) },
            { SensorType.RowUnitRide, Sensor.CreateSensor("RowUnitRide", SensorType.RowUnitRide, null, null) },
            { SensorType.CottonFlow, Sensor.CreateSensor("CottonFlow", SensorType.CottonFlow, null, null) },
            { SensorType.TransportEventType, Sensor.CreateSensor("TransportEvents/TransportEventType", SensorType.TransportEventType, null, null) },
            { SensorType.HeaderOffset, Sensor.CreateSensor("HeaderOffset", SensorType.HeaderOffset, null, null) },
            { SensorType.BulkFlow, Sensor.CreateSensor("BulkFlow", SensorType.BulkFlow, null, null) },
            { SensorType.SpecificConsumption, Sensor.CreateSensor("SpecificConsumption", SensorType.SpecificConsumption, null, null) },
            { SensorType.Turnout, Sensor.CreateSensor("Turnout", SensorType.Turnout, null, null) },
            { SensorType.SeedSpacing, Sensor.CreateSensor("SeedSpacing", SensorType.SeedSpacing, null, null) }
        };

        /// <summary>
        /// Second hop of attribute loading: an attribute type maps here to a SensorType, which
        /// SensorLookup then maps to a Sensor. Every LoadAttributeValue overload that takes no
        /// explicit SensorUse indexes this table, so an attribute missing from it throws
        /// KeyNotFoundException instead of being skipped.
        /// </summary>
        private static readonly IDictionary<CyleTo2.CNHV2AttributeType, SensorType> AttributeLookup = new Dictionary<CyleTo2.CNHV2AttributeType, SensorType>
        {
            { CyleTo2.CNHV2AttributeType.CNHV2A_EnginePercentLoad, SensorType.EngineLoad },
            { CyleTo2.CNHV2AttributeType.CNHV2A_EngineHorsepower, SensorType.EnginePower },
            { CyleTo2.CNHV2AttributeType.CNHV2A_FuelEconomy, SensorType.FuelEconomy },
            { CyleTo2.CNHV2AttributeType.CNHV2A_FuelUsed, SensorType.FuelUsed },
            { CyleTo2.CNHV2AttributeType.CNHV2A_PtoPercentLoad, SensorType.PTOLoad },
            { CyleTo2.CNHV2AttributeType.CNHV2A_TransmissionPercentLoad, SensorType.TransmissionLoad },
            { CyleTo2.CNHV2AttributeType.CNHV2A_WheelSlip, SensorType.WheelSlip },

            // Extended vehicle performance
            { CyleTo2.CNHV2AttributeType.CNHV2A_BaseCutterPressure, SensorType.BaseCutterPressure },
            { CyleTo2.CNHV2AttributeType.CNHV2A_BaseCutterMode, SensorType.BaseCutterMode },
            { CyleTo2.CNHV2AttributeType.CNHV2A_BatteryVoltage, SensorType.BatteryVoltage },
            { CyleTo2.CNHV2AttributeType.CNHV2A_ConveyorRPMs, SensorType.ConveyorRPMs },
            { CyleTo2.CNHV2AttributeType.CNHV2A_CoolantTemperature, SensorType.CoolantTemperature },
            { CyleTo2.CNHV2AttributeType.CNHV2A_EngineOilPressure, SensorType.EngineOilPressure },
            { CyleTo2.CNHV2AttributeType.CNHV2A_EngineRPMs, SensorType.EngineRPMs },
            { CyleTo2.CNHV2AttributeType.CNHV2A_FanSpeedRPMs, SensorType.FanSpeedRPMs },
            { CyleTo2.CNHV2AttributeType.CNHV2A_EngineOilLevelLow, SensorType.EngineOilLevelLow },
            { CyleTo2.CNHV2AttributeType.CNHV2A_HydraulicOilLevelLow, SensorType.HydraulicOilLevelLow },
            { CyleTo2.CNHV2AttributeType.CNHV2A_CoolantTemperatureOOR, SensorType.CoolantTemperatureOOR },
            { CyleTo2.CNHV2AttributeType.CNHV2A_EngineOilPressureOOR, SensorType.EngineOilPressureOOR },
            { CyleTo2.CNHV2AttributeType.CNHV2A_HydraulicOilTemperature, SensorType.HydraulicOilTemperature },
            { CyleTo2.CNHV2AttributeType.CNHV2A_ChopperHydrPress, SensorType.ChopperHydraulicPressure },
            { CyleTo2.CNHV2AttributeType.CNHV2A_uint16_t_MAX, SensorType.FuelEfficiency },
            { CyleTo2.CNHV2AttributeType.CNHV2A_HydraulicOilTemperatureOOR, SensorType.HydraulicOilTemperatureOOR },
            { CyleTo2.CNHV2AttributeType.CNHV2A_AirFilterStatusOK, SensorType.AirFilterStatusOK },
            { CyleTo2.CNHV2AttributeType.CNHV2A_FuelFilterStatusOK, SensorType.FuelFilterStatusOK },
            { CyleTo2.CNHV2AttributeType.CNHV2A_IdleDuration, SensorType.IdleDuration },
            { CyleTo2.CNHV2AttributeType.CNHV2A_OilFilterStatusOK, SensorType.OilFilterStatusOK },
            { CyleTo2.CNHV2AttributeType.CNHV2A_IdleReason, SensorType.IdleReason },
            { CyleTo2.CNHV2AttributeType.CNHV2A_ConcaveSetting, SensorType.ConcaveSetting },
            { CyleTo2.CNHV2AttributeType.CNHV2A_UnloadAugerStatus, SensorType.UnloadAugerStatus },
            { CyleTo2.CNHV2AttributeType.CNHV2A_Sieve1Setting, SensorType.Sieve1Setting },
            { CyleTo2.CNHV2AttributeType.CNHV2A_Sieve2Setting, SensorType.Sieve2Setting },
            { CyleTo2.CNHV2AttributeType.CNHV2A_ElevatorStatus, SensorType.ElevatorStatus },
            { CyleTo2.CNHV2AttributeType.CNHV2A_PowerSetting, SensorType.PowerSetting },
            { CyleTo2.CNHV2AttributeType.CNHV2A_WorkStatus, SensorType.InWork },
            { CyleTo2.CNHV2AttributeType.CNHV2A_CoolantLevelLow, SensorType.CoolantLevelLow },
            { CyleTo2.CNHV2AttributeType.CNHV2A_SoftwareEmergyCode, SensorType.SoftwareEmergencyStopCode },

            { CyleTo2.CNHV2AttributeType.CNHV2A_YieldMonitor, SensorType.GrainFlow },
            { CyleTo2.CNHV2AttributeType.CNHV2A_GrainMoisture, SensorType.GrainMoisture },
            { CyleTo2.CNHV2AttributeType.CNHV2A_Singulation, SensorType.Singulation },
            { CyleTo2.CNHV2AttributeType.CNHV2A_Skips, SensorType.Skips },
            { CyleTo2.CNHV2AttributeType.CNHV2A_Doubles, SensorType.Doubles },
            { CyleTo2.CNHV2AttributeType.CNHV2A_SpacingCV, SensorType.SpacingCV },
            { CyleTo2.CNHV2AttributeType.CNHV2A_DownForce, SensorType.DownForce },
            { CyleTo2.CNHV2AttributeType.CNHV2A_NetAppliedForce, SensorType.NetAppliedForce },
            { CyleTo2.CNHV2AttributeType.CNHV2A_GroundContact, SensorType.GroundContact },
            { CyleTo2.CNHV2AttributeType.CNHV2A_RowUnitRide, SensorType.RowUnitRide },
            { CyleTo2.CNHV2AttributeType.CNHV2A_CottonYield, SensorType.CottonFlow },
            { CyleTo2.CNHV2AttributeType.CNHV2A_TransportEventType, SensorType.TransportEventType }
        };

        /// <summary>
        /// Rate sensor for each product form. Seed uses the SeedRate type in seeds per second, and
        /// every other form uses AppliedRate with its own unit. A form with no entry gets no rate
        /// SensorUse, so its rate values are dropped.
        /// </summary>
        private static readonly IDictionary<ProductForm, Sensor> RateSensorLookup = new Dictionary<ProductForm, Sensor>
        {
            { ProductForm.Liquid, Sensor.CreateSensor("Liquid_Rate", SensorType.AppliedRate, Units.MilliLitersPerSecond, "Liquid Rate") },
            { ProductForm.Solid, Sensor.CreateSensor("Mass_Rate", SensorType.AppliedRate, Units.GramsPerSecond, "Mass Rate") },
            { ProductForm.Anhydrous, Sensor.CreateSensor("Anhydrous_Rate", SensorType.AppliedRate, Units.Kg_s, "Anhydrous Rate") },
            { ProductForm.Seed, Sensor.CreateSensor("Seed_Rate", SensorType.SeedRate, Units.SeedsPerSecond, "Seed Rate") },
            { ProductForm.GranularSeed, Sensor.CreateSensor("GranularSeed_Rate", SensorType.AppliedRate, Units.GramsPerSecond, "Seed Rate") },
            { ProductForm.Unknown, Sensor.CreateSensor("Unknown_Rate", SensorType.AppliedRate, Units.UNKNOWN, "Rate") }
        };

        /// <summary>
        /// Target-rate counterpart of RateSensorLookup, keyed and used the same way through
        /// CreateRateSensorUse.
        /// </summary>
        private static readonly IDictionary<ProductForm, Sensor> TargetRateSensorLookup = new Dictionary<ProductForm, Sensor>
        {
            { ProductForm.Liquid, Sensor.CreateSensor("Liquid_TargetRate", SensorType.ProductTargetRate, Units.MilliLitersPerSecond, "Liquid Target Rate") },
            { ProductForm.Solid, Sensor.CreateSensor("Mass_TargetRate", SensorType.ProductTargetRate, Units.GramsPerSecond, "Mass Target Rate") },
            { ProductForm.Anhydrous, Sensor.CreateSensor("Anhydrous_TargetRate", SensorType.ProductTargetRate, Units.Kg_s, "Anhydrous Target Rate") },
            { ProductForm.Seed, Sensor.CreateSensor("Seed_TargetRate", SensorType.SeedTargetRate, Units.SeedsPerSecond, "Seed Target Rate") },
            { ProductForm.GranularSeed, Sensor.CreateSensor("GranularSeed_TargetRate", SensorType.ProductTargetRate, Units.GramsPerSecond, "Seed Target Rate") },
            { ProductForm.Unknown, Sensor.CreateSensor("Unknown_TargetRate", SensorType.ProductTargetRate, Units.UNKNOWN, "Target Rate") }
        };
        /// <summary>
        /// Per-instance cache from Sensor to SensorUse, so every sample value for one sensor shares
        /// a single SensorUse. It lives as long as the instance, and Read does not clear it.
        /// </summary>
        private IDictionary<Sensor, SensorUse> _sensorTypeLookup = new Dictionary<Sensor, SensorUse>();
        /// <summary>
        /// The three SUIDs are captured at construction and are the only way Read finds the farm,
        /// field and task again on the card it is given.
        /// </summary>
        private readonly string _farmSUID;
        protected readonly string _fieldSUID;
        private readonly string _taskSUID;
        /// <summary>
        /// Set only during Read and cleared at its end. Every helper that adds operators, products,
        /// markers or commodities dereferences it.
        /// </summary>
        private Summary _summary;
        private IXRAREXCard _card;
        private IXRAREXGrower _grower;
        private CyleTo2.ICNHV2Farm _farm;
        private CyleTo2.ICNHV2Field _field;
        protected CyleTo2.ICNHV2Task _task;
        protected Crop _crop;
        private CyleTo2.CNHV2OperationType _type;

        /// <summary>
        /// The tag comes from the summary in Read. GetSessionName prefers its name over the task
        /// name.
        /// </summary>
        private Tag _tag;

        /// <summary>
        /// Multiplier applied to raw down-force attribute values before they are stored.
        /// </summary>
        private const double _downForceConv = 0.101971621;
        /// <summary>
        /// Multiplier for net applied force. The offset below is added after multiplying, so a raw
        /// 10000 becomes 10000 × 0.101971621 − 453.592 = 566.12421.
        /// </summary>
        private const double _netAppForceConv = 0.101971621;
        private const double _netAppForceOffset = -453.592;

        /// <summary>
        /// Works only from the card objects passed in and keeps no reference to farm, field or
        /// task, just their SUIDs. A null grower or crop from the lookups throws
        /// NullReferenceException when its Name is read.
        /// </summary>
        public IXRAREXTaskFile(IXRAREXCard card, CyleTo2.ICNHV2Farm farm, CyleTo2.ICNHV2Field field, CyleTo2.ICNHV2Task task)
        {
            // check the info for the presence of the data
            IXRAREXGrower ixrarexGrower = card.GetIXRAREXGrower(farm);
            CyleTo2.CNHV2OperationType oollv2OperType = IXRAREXInfo.GetOperationType(task);
            IXRAREXCrop ixrarexCrop = IXRAREXCrop.GetCrop(task.CropID);

            _farmSUID = farm.SUID;
            _fieldSUID = field.SUID;
            _taskSUID = task.SUID;
            _card = card;

            // The key is the task SUID with a "tsk:" prefix, so a task with SUID "abc" gets the
            // key "tsk:abc".
            Key = "tsk:" + task.SUID;
            Name = task.Name;
            IsSelected = true;
            // Calls the virtual overload that takes a task, not object.GetType(), so subclasses
            // decide the label shown for Type.
            Properties.Add("Type", GetType(task));
            Properties.Add("Grower", ixrarexGrower.Name);
            Properties.Add("Farm", farm.Name);
            Properties.Add("Field", field.Name);
            Properties.Add("Crop", ixrarexCrop.Name);
            Properties.Add("Status", "Completed");
            Properties.Add("StartTime", task.TaskStartTime.ToString());

            // Link to Dataset
            foreach (CyleTo2.ICNHV2Dataset dataset in task.DatasetCollection.AsEnumerable())
            {
                // Registers every dataset of the task under this task's SUID. Read removes these
                // registrations by dataset once the import is done.
                Helper.AddDatasetReference(_taskSUID, dataset.ID);
            }
        }

        /// <summary>
        /// Converts the task's operation type into its display name through IXRAREXInfo.
        /// </summary>
        protected virtual string GetType(CyleTo2.ICNHV2Task task)
        {
            return IXRAREXInfo.GetOperationName(IXRAREXInfo.GetOperationType(task));
        }

        /// <summary>
        /// Each lookup that fails returns early and clears whatever was already resolved, so a
        /// failed Read adds nothing to the summary and leaves no half-set farm or field. The card
        /// argument replaces the one from construction.
        /// </summary>
        public override void Read(Brimeto.Ag.FarmModel.Summary summary, ICard card)
        {
            // Read reloads farm, field and task by SUID from the given card. The card must be a
            // IXRAREXCard or the cast throws.
            _card = (IXRAREXCard) card;

            // Get the farm
            _farm = _card.GetFarm(_farmSUID);
            // If the farm is missing, nothing else has been assigned yet, so a plain return is
            // enough.
            if (_farm == null)
            {
                return;
            }

            // Get the field
            _field = _farm.GetField(_fieldSUID);
            // The farm is cleared here so that a Read that stops at this point holds no stale
            // farm.
            if (_field == null)
            {
                _farm = null;
                return;
            }

            // Get the task
            _task = Helper.GetTask(_field, _taskSUID);
            // A missing task clears both farm and field for the same reason.
            if (_task == null)
            {
                _farm = null;
                _field = null;
                return;
            }

            // Get grower from parent cross region
            _grower = _card.GetIXRAREXGrower(_farm);
            _crop = IXRAREXInfo.GetCrop(_task.CropID, summary);
            _type = IXRAREXInfo.GetOperationType(_task);

            // The tag is fetched or created in the summary by the task's tag SUID and name.
            _tag = summary.GetOrAddTag(_task.TagSUID, _task.TagName);
            // GetOrAddTask reads _summary, _grower, _farm, _field and _crop, so all of them must
            // be assigned before it runs.
            _summary = summary;

            Brimeto.Ag.FarmModel.Task task = GetOrAddTask();

            // Get Our Start/Stop Times
            Brimeto.Ag.FarmModel.Session session = new Brimeto.Ag.FarmModel.Session(_taskSUID);
            // The session is keyed by the task SUID, so reading the same task twice makes two
            // sessions with the same key.
            session.Name = GetSessionName();
            // Total time counts both in-work and out-of-work seconds. For example, 3000 + 600 =
            // 3600 puts EndUTC one hour after StartUTC.
            int totalTime = _task.InWorkTime + _task.OutOfWorkTime;

            session.AreaHectares.Reported = Helper.GetAreaInHectares(_task);
            // The start time is read as local time in the user's default zone and converted to
            // UTC. The end is derived from it rather than read.
            session.StartUTC = _task.TaskStartTime.ConvertTimeToUtc(Helper.UserSettings.DefaultLocalTime);
            session.EndUTC = session.StartUTC.AddSeconds(totalTime);
            session.Duration = TimeSpan.FromSeconds(totalTime);
            // The session gets its operators, products, conditions and samples before it is
            // attached to the task.
            ImportSession(session);
            task.Sessions.Add(session);
            summary.Crops.Add(_crop);

            // Weather Reader only reads in if the task has grid data.
            if ((Helper.UserSettings as IXRAREXReaderSettings)?.EnableWeatherStationImport != false && this as IXRAREXWeatherFile == null && IXRAREXWeatherFile.IsInteresting(_task, _card.FullPath))
            {
                // The weather import runs unless the settings explicitly turn it off, and it never
                // runs when this object is itself a weather file, so a weather read cannot start
                // another. It reuses the same card, farm, field and task objects.
                IXRAREXWeatherFile weatherFile = new IXRAREXWeatherFile(_card, _farm, _field, _task);
                weatherFile.Read(summary, _card);
            }

            // Reset data
            foreach (CyleTo2.ICNHV2Dataset dataset in _task.DatasetCollection.AsEnumerable())
            {
                // Undoes the registrations made in the constructor, one for each dataset of the
                // task.
                Helper.RemoveDatasetReference(_taskSUID, dataset);
            }

            // Releases the objects resolved for this Read. Another call to Read resolves them
            // again from the SUIDs.
            _card = null;
            _grower = null;
            _farm = null;
            _field = null;
            _task = null;
            _crop = null;
            _summary = null;
        }

        /// <summary>
        /// The first matching kind wins, in the order grain, forage, cotton, cane, application. A
        /// task with both grain and application datasets is therefore read only as a grain harvest.
        /// </summary>
        protected virtual void ImportSession(Brimeto.Ag.FarmModel.Session session)
        {
            if (this._task.GetGrainHarvestDatasets().Any())
            {
                ReadSession(session, ReadSessionGrainHarvest);
            }
            else if (this._task.GetForageDatasets().Any())
            {
                ReadSession(session, ReadSessionForage);
            }
            else if (this._task.GetCottonDatasets().Any())
            {
                ReadSession(session, ReadSessionCottonHarvest);
            }
            else if (this._task.GetCaneDatasets().Any())
            {
                ReadSession(session, ReadSessionCaneHarvest);
            }
            else if (this._task.GetApplicationDatasets().Any())
            {
                ReadSession(session, ReadSessionApplication);
            }
            else
            {
                // Without a matching kind, the samples are imported with the common per-dataset
                // values only.
                ReadSession(session);
            }
        }

        /// <summary>
        /// Uses the tag name when a tag was resolved, and otherwise the task name.
        /// </summary>
        protected virtual string GetSessionName()
        {
            return _tag?.Name ?? _task.Name;
        }

        /// <summary>
        /// Operators are credited with total time, while vehicles and implements get in-work time
        /// only. Vehicle and implement uses are added only when their SUID is non-empty, but an
        /// operator use is always added. Field notes are read before the samples are imported.
        /// </summary>
        protected void ReadSession(Brimeto.Ag.FarmModel.Session session, Action<Brimeto.Ag.FarmModel.Session> processSession = null)
        {
            // Operator, Implement, Vehicle
            int totalTime = _task.InWorkTime + _task.OutOfWorkTime;
            int workTime = _task.InWorkTime;

            // The operator is fetched or created in the summary by SUID and name, even if the
            // task's operator SUID is empty.
            session.Operators.Add(new Brimeto.Ag.FarmModel.OperatorUse { Operator = _summary.GetOrAddOperator(_task.OperatorSUID, _task.OperatorName), TimeTotals = { Reported = totalTime } });

            if (!string.IsNullOrEmpty(_task.VehicleSUID))
            {
                // Vehicle and implement uses report the task area in hectares from
                // Helper.GetAreaInHectares.
                session.Vehicles.Add(new Brimeto.Ag.FarmModel.VehicleUse { Vehicle = _summary.GetOrAddVehicle(_task.VehicleSUID, _task.VehicleName), AreaTotals = { Reported = Helper.GetAreaInHectares(_task) }, TimeTotals = { Reported = workTime } });
            }

            if (!string.IsNullOrEmpty(_task.ImplementSUID))
            {
                session.Implements.Add(new Brimeto.Ag.FarmModel.ImplementUse { Implement = _summary.GetOrAddImplement(_task.ImplementSUID, _task.ImplementName), AreaTotals = { Reported = Helper.GetAreaInHectares(_task) }, TimeTotals = { Reported = workTime } });
            }

            ReadFieldNotes(session);

            // A callback replaces the plain ImportDatasets call. Each ReadSession* callback calls
            // ImportDatasets itself, with its own per-sample step.
            if (processSession != null)
            {
                processSession(session);
            }
            else
            {
                ImportDatasets(session);
            }
        }

        /// <summary>
        /// Cotton path: it sets harvest totals from the cotton dataset, then stores the cotton
        /// yield and a constant turnout on each sample. First throws InvalidOperationException if
        /// no dataset has the cotton type.
        /// </summary>
        private void ReadSessionCottonHarvest(Brimeto.Ag.FarmModel.Session session)
        {
            CyleTo2.ICNHV2Dataset cottonDataset = _task.DatasetCollection.Cast<CyleTo2.ICNHV2Dataset>().First(o => o.Type == CyleTo2.CNHV2DatasetType.CNHV2DT_Cotton);
            Brimeto.Ag.FarmModel.Product commodity = _summary.GetOrAddCommodity(_crop);
            SetHarvestTotals(session, cottonDataset, commodity, CyleTo2.CNHV2PropertyType.CNHV2P_CottonHarvestTotalUser, CyleTo2.CNHV2PropertyType.CNHV2P_CottonHarvestTotalMonitor);
            // Turnout is a single dataset property. It is read once and copied onto every sample
            // that has a cotton entry, and a missing property gives 0.
            double turnout = Helper.GetProperty<double>(cottonDataset, CyleTo2.CNHV2PropertyType.CNHV2P_TurnoutPercent) ?? 0d;
            ImportDatasets(session, (sample, infos) =>
            {
                // infos holds one entry for each dataset that contains this sample ID. Samples
                // with no cotton entry get no yield or turnout.
                IXRAREXSample info = infos.FirstOrDefault(s => s.Dataset == cottonDataset);
                if (info != null)
                {
                    // The yield attribute is stored under the CottonFlow sensor with the commodity
                    // attached.
                    LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_CottonYield, commodity);
                    AddSampleValue<double>(sample, turnout, SensorType.Turnout);
                }
            });
        }

        /// <summary>
        /// Grain and forage take the same flow path and differ only in which dataset type supplies
        /// totals and yield.
        /// </summary>
        private void ReadSessionGrainHarvest(Brimeto.Ag.FarmModel.Session session)
        {
            ReadSessionFlowHarvest(session, CyleTo2.CNHV2DatasetType.CNHV2DT_YieldMonitoring);
        }

        private void ReadSessionForage(Brimeto.Ag.FarmModel.Session session)
        {
            ReadSessionFlowHarvest(session, CyleTo2.CNHV2DatasetType.CNHV2DT_Forage);
        }

        /// <summary>
        /// Adds the yield-monitor attribute as GrainFlow with the commodity, on top of the moisture
        /// and header offset that ReadSessionHarvest adds.
        /// </summary>
        private void ReadSessionFlowHarvest(Brimeto.Ag.FarmModel.Session session, CyleTo2.CNHV2DatasetType harvestDatasetType)
        {
            ReadSessionHarvest(session, harvestDatasetType, (sample, info, commodity) =>
            {
                if (info != null)
                {
                    LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_YieldMonitor, commodity);
                }
            });
        }

        /// <summary>
        /// Cane stores the yield-monitor value as BulkFlow instead of GrainFlow, makes sure a
        /// moisture value exists, and derives a specific consumption from fuel used and flow.
        /// </summary>
        private void ReadSessionCaneHarvest(Brimeto.Ag.FarmModel.Session session)
        {
            ReadSessionHarvest(session, CyleTo2.CNHV2DatasetType.CNHV2DT_YieldMonitoringCane, (sample, info, commodity) =>
            {
                if (info != null)
                {
                    var grainFlow = Helper.GetAttribute<double>(info.Sample, CyleTo2.CNHV2AttributeType.CNHV2A_YieldMonitor);
                    AddSampleValue<double>(sample, grainFlow, SensorType.BulkFlow, commodity);

                    // ReadSessionHarvest has already loaded moisture before this callback runs, so
                    // a 0 is added only when that attribute was missing. Every cane sample
                    // therefore carries a moisture value.
                    if(sample.SampleValues.FirstOrDefault(o => o.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.GrainMoisture) == null)
                    {
                        AddSampleValue<double>(sample, 0, SensorType.GrainMoisture);
                    }

                    // FuelUsed was added earlier by ImportVehiclePerformance, because ReadDatasets
                    // runs before this callback. It was stored multiplied by 3600 / interval.
                    var sampleValue = sample.SampleValues.FirstOrDefault(o => o.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.FuelUsed);
                    // The calculation runs only when both the flow and the stored fuel value are
                    // finite and positive.
                    if (grainFlow != null && sampleValue != null && Helper.IsFinitePositive(grainFlow) && Helper.IsFinitePositive(sampleValue.SensorUseValue.Value))
                    {
                        var timeSpan = info.Sample.SamplingInterval;

                        // This undoes the earlier scaling. Raw fuel 0.5 over a 2 s interval was
                        // stored as 900, and 900 × 2 / 3600 gives back 0.5.
                        double fuelUsed = sampleValue.SensorUseValue.Value * timeSpan / 3600; //l

                        // Flow times interval. With flow 10 over 2 s, q is 20, and the specific
                        // consumption is 0.5 / 20 = 0.025.
                        double q = grainFlow.Value * timeSpan;
                        // A zero interval makes q zero even for positive flow, and in that case no
                        // value is added.
                        if (q != 0)
                        {
                            double cleanSpecificConsumption = fuelUsed / q;
                            AddSampleValue<double>(sample, cleanSpecificConsumption, SensorType.SpecificConsumption);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Shared harvest path. It sets product totals from the harvest dataset, then, for each
        /// sample that has an entry from that dataset, adds moisture, runs the caller's step and
        /// adds the header offset.
        /// </summary>
        private void ReadSessionHarvest(Brimeto.Ag.FarmModel.Session session, CyleTo2.CNHV2DatasetType harvestDatasetType, Action<Brimeto.Ag.FarmModel.SampleBuilder, IXRAREXSample, Brimeto.Ag.FarmModel.Product> processHarvestSample = null)
        {
            // First throws InvalidOperationException when the task has no dataset of the requested
            // type.
            CyleTo2.ICNHV2Dataset harvestDataset = _task.DatasetCollection.Cast<CyleTo2.ICNHV2Dataset>().First(o => o.Type == harvestDatasetType);
            Brimeto.Ag.FarmModel.Product commodity = _summary.GetOrAddCommodity(_crop);
            SetHarvestTotals(session, harvestDataset, commodity, CyleTo2.CNHV2PropertyType.CNHV2P_HarvestTotalUser, CyleTo2.CNHV2PropertyType.CNHV2P_HarvestTotalMonitor);
            ImportDatasets(session, (sample, infos) =>
            {
                IXRAREXSample info = infos.FirstOrDefault(s => s.Dataset == harvestDataset);
                if (info != null)
                {
                    // Moisture is added before the caller's step, which the cane path depends on.
                    LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_GrainMoisture);
                    processHarvestSample?.Invoke(sample, info, commodity);

                    // The header offset is worked out from this sample's own center and edge
                    // positions.
                    double harvestOffset = CalcHeaderOffset(info.Sample);
                    AddSampleValue<double>(sample, harvestOffset, SensorType.HeaderOffset);
                }
            });
        }

        /// <summary>
        /// Prefers the user-entered total and falls back to the monitor total when the user total
        /// is missing or zero. For example, user 0 and monitor 1200 give 1200. Each call adds a new
        /// ProductUse rather than merging into an existing one.
        /// </summary>
        private void SetHarvestTotals(Brimeto.Ag.FarmModel.Session session, CyleTo2.ICNHV2Dataset dataset, Brimeto.Ag.FarmModel.Product commodity, CyleTo2.CNHV2PropertyType userTotal, CyleTo2.CNHV2PropertyType monitorTotal)
        {
            double total = Helper.GetProperty<double>(dataset, userTotal) ?? 0d;
            if (total == 0)
            {
                total = Helper.GetProperty<double>(dataset, monitorTotal) ?? 0d;
            }

            session.Products.Add(new Brimeto.Ag.FarmModel.ProductUse()
            {
                Product = commodity,
                QuantityTotals =
                {
                    Reported = total
                },
                AreaTotals =
                {
                    Reported = Helper.GetAreaInHectares(_task)
                }
            });
        }

        /// <summary>
        /// The tangent plane is anchored at the sample's own position, so edge coordinates are
        /// relative to the center. The offset is the distance from the center to the midpoint
        /// between the edges, with a sign given by bearings rounded to 0.01 rad. A symmetric swath,
        /// a midpoint within a millimetre of the center, or bearings that match no case all return
        /// 0. Example: left edge at E −4, right edge at E 2 gives widths 4 and 2 and a midpoint at
        /// E −1. Its bearing, 3.14, equals the left edge's bearing, so the result is −1.
        /// </summary>
        private double CalcHeaderOffset(CyleTo2.ICNHV2DatasetSample sample)
        {
            double harvestOffset = 0;
            var centerPoint = new Brimeto.Ag.FarmModel.Spatial.Point
            {
                Latitude = sample.Latitude,
                Longitude = sample.Longitude
            };
            var leftEdgePoint = new Brimeto.Ag.FarmModel.Spatial.Point
            {
                Latitude = sample.LeftEdgeLatitude,
                Longitude = sample.LeftEdgeLongitude
            };
            var rightEdgePoint = new Brimeto.Ag.FarmModel.Spatial.Point
            {
                Latitude = sample.RightEdgeLatitude,
                Longitude = sample.RightEdgeLongitude
            };

            Brimeto.Ag.FarmModel.Spatial.LocalTangentPlane ltp = new Brimeto.Ag.FarmModel.Spatial.LocalTangentPlane(new Brimeto.Ag.FarmModel.Spatial.Point {Latitude = sample.Latitude, Longitude = sample.Longitude});
            Brimeto.Ag.FarmModel.Spatial.LtpENU centerLtp = ltp.Project(centerPoint);
            Brimeto.Ag.FarmModel.Spatial.LtpENU leftEdgeLtp = ltp.Project(leftEdgePoint);
            Brimeto.Ag.FarmModel.Spatial.LtpENU rightEdgeLtp = ltp.Project(rightEdgePoint);

            // Edge-to-center distances are rounded to centimetres before being compared, so nearly
            // symmetric swaths count as centred.
            var width1 = Math.Round(ltp.Distance(leftEdgeLtp, centerLtp), 2);
            var width2 = Math.Round(ltp.Distance(rightEdgeLtp, centerLtp), 2);

            if (width1 == width2)
            {
                return 0;
            }

            var midX = (leftEdgeLtp.E + rightEdgeLtp.E) / 2;
            var midY = (leftEdgeLtp.N + rightEdgeLtp.N) / 2;
            var distFromCenter = Math.Sqrt(midX * midX + midY * midY);

            if (Math.Round(distFromCenter, 3) == 0)
            {
                return 0;
            }

            var angle1 = Math.Round(Math.Atan2(leftEdgeLtp.N, leftEdgeLtp.E), 2);
            var angle2 = Math.Round(Math.Atan2(rightEdgeLtp.N, rightEdgeLtp.E), 2);
            var angleMid = Math.Round(Math.Atan2(midY, midX), 2);

            // Check if the offset is positive/negative
            if (angle1 == angle2)
            {
                // Both edges lie on the same side of the center. The sign is negative when the
                // left edge is farther from the center than the midpoint is.
                harvestOffset = width1 > distFromCenter ? -distFromCenter : distFromCenter;
            }
            else if (angle1 == angleMid)
            {
                harvestOffset = -distFromCenter;
            }
            else if (angle2 == angleMid)
            {
                harvestOffset = distFromCenter;
            }

            // The offset is rounded to centimetres. It stays 0 if none of the bearing tests
            // matched.
            return Math.Round(harvestOffset, 2);
        }

        /// <summary>
        /// Works in two passes. First, for each application dataset it resolves the product, adds
        /// totals, builds channels and sensor uses, and records them by dataset ID. Then, during
        /// import, it sends each product entry of a sample to the seed reader or the application
        /// reader. sectionLookup is shared by both passes, so equal geometry always resolves to the
        /// same section objects.
        /// </summary>
        private void ReadSessionApplication(Brimeto.Ag.FarmModel.Session session)
        {
            Dictionary<string, Brimeto.Ag.FarmModel.ISection> sectionLookup = new Dictionary<string, Brimeto.Ag.FarmModel.ISection>();

            // Process Datasets
            IEnumerable<CyleTo2.ICNHV2Dataset> appDatasets = _task.GetApplicationDatasets();
            Dictionary<int, IXRAREXDatasetProduct> datasetProductMap = new Dictionary<int, IXRAREXDatasetProduct>();
            foreach (CyleTo2.ICNHV2Dataset dataset in appDatasets)
            {
                // The product ID comes from a dataset property and is resolved first on the card,
                // then in the summary.
                string productId = Helper.GetPropertyString(dataset, CyleTo2.CNHV2PropertyType.CNHV2P_ProductId);
                CyleTo2.ICNHV2Product ixrarexProduct = _card.GetProduct(productId);
                // GetOrAddProduct can return null. Such a dataset never reaches datasetProductMap,
                // so its samples are skipped in the second pass.
                Brimeto.Ag.FarmModel.Product product = _summary.GetOrAddProduct(ixrarexProduct, _crop, _card);

                // CSSM sometimes sends data with a missing product
                if (product != null)
                {
                    double totalApplied = Helper.GetProperty<double>(dataset, CyleTo2.CNHV2PropertyType.CNHV2P_TotalApplied) ?? 0;
                    double totalArea = Helper.GetProperty<double>(dataset, CyleTo2.CNHV2PropertyType.CNHV2P_TotalArea) ?? 0;
                    // Building channels also fills sectionLookup with this dataset's sections and
                    // subsections.
                    IList<Brimeto.Ag.FarmModel.SensorChannelUse> channels = CreateChannels(dataset, sectionLookup);

                    Brimeto.Ag.FarmModel.SensorUse seedSpacingSensorUse = null;

                    // convert to hectares
                    totalArea /= 10000;

                    // Convert seeds/cm to seeds/m
                    if (product.Units == Units.Seed)
                    {
                        // Seed totals are multiplied by 1000, so 0.075 becomes 75. Only seed-unit
                        // products get a seed-spacing SensorUse, and for every other product it
                        // stays null.
                        totalApplied *= 1000;
                        seedSpacingSensorUse = GetOrAddSensorUse(SensorType.SeedSpacing, channels);
                    }

                    // Totals accumulate, so two datasets of the same product with 500 and 300
                    // applied add up to 800 on one ProductUse.
                    Brimeto.Ag.FarmModel.ProductUse productUse = GetOrAddProductUse(session, product);
                    productUse.QuantityTotals.Reported += totalApplied;
                    productUse.AreaTotals.Reported += totalArea;

                    // Keyed by dataset ID, so the first entry stays if an ID repeats.
                    // HasSubSections scans every sample of the dataset once here instead of once
                    // per sample.
                    datasetProductMap.GetOrAdd(dataset.ID, _ => new IXRAREXDatasetProduct
                    {
                        Product = product,
                        RateSensorUse = CreateRateSensorUse(product.Form, RateSensorLookup, channels),
                        TargetRateSensorUse = CreateRateSensorUse(product.Form, TargetRateSensorLookup, channels),
                        SeedSpacingSensorUse = seedSpacingSensorUse,
                        HasSubSections = HasSubSections(dataset)
                    });
                }
            }

            ImportDatasets(session, (sample, infos) =>
            {
                // Only product-type entries are read here. The other dataset types were already
                // handled by ReadDatasets.
                IEnumerable<IXRAREXSample> productDatasets = infos.Where(s => s.Dataset.Type == CyleTo2.CNHV2DatasetType.CNHV2DT_Product);

                foreach (IXRAREXSample info in productDatasets)
                {
                    int datasetId = info.Dataset.ID;
                    IXRAREXDatasetProduct datasetProduct = null;
                    if (datasetProductMap.TryGetValue(datasetId, out datasetProduct))
                    {
                        // Seed products are recognised by runtime type and take the per-row path,
                        // which computes rate and spacing. Every other product takes the rate and
                        // target-rate path.
                        if (datasetProduct.Product is Seed)
                        {
                            ReadSeedSample(sample, info, datasetProduct, sectionLookup);
                        }
                        else
                        {
                            ReadApplicationSample(sample, info, datasetProduct, sectionLookup);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Rate and target rate are whole-sample attributes. The same value object is attached to
        /// every section or subsection, so all of them share one builder instance. A null builder,
        /// from a missing attribute or a missing SensorUse, is skipped by AddSampleValue.
        /// </summary>
        private void ReadApplicationSample(Brimeto.Ag.FarmModel.SampleBuilder sample, IXRAREXSample info, IXRAREXDatasetProduct datasetProduct, Dictionary<string, Brimeto.Ag.FarmModel.ISection> sectionLookup)
        {
            Brimeto.Ag.FarmModel.SensorUseValueBuilder rateSensorUseValue = CreateRateSensorUseValue(info.Sample, CyleTo2.CNHV2AttributeType.CNHV2A_RxRate, datasetProduct.RateSensorUse);
            Brimeto.Ag.FarmModel.SensorUseValueBuilder targetRateSensorUseValue = CreateRateSensorUseValue(info.Sample, CyleTo2.CNHV2AttributeType.CNHV2A_TargetRate, datasetProduct.TargetRateSensorUse);
            if (info.Sample.SampleSectionCollection != null)
            {
                foreach (CyleTo2.ICNHV2SampleSection section in info.Sample.SampleSectionCollection.AsEnumerable())
                {
                    var summarySection = GetOrAddSection(sectionLookup, section);
                    // Values go to subsections only when the section has some and the dataset as a
                    // whole showed a valid rate on any subsection. Otherwise they go to the
                    // section itself.
                    if (section.SampleSubSectionCollection != null && section.SampleSubSectionCollection.Count > 0 && datasetProduct.HasSubSections)
                    {
                        foreach (CyleTo2.ICNHV2SampleSubSection subSection in section.SampleSubSectionCollection.AsEnumerable())
                        {
                            // The cast holds because GetOrAddSection creates only Section objects,
                            // and subsection keys always carry the parent key plus "_SubSection_",
                            // so the two kinds of key never collide.
                            var summarySubSection = GetOrAddSubSection(sectionLookup, (Brimeto.Ag.FarmModel.Section)summarySection, subSection);
                            AddSampleValue(sample, datasetProduct.Product, summarySubSection, rateSensorUseValue);
                            AddSampleValue(sample, datasetProduct.Product, summarySubSection, targetRateSensorUseValue);
                        }
                    }
                    else
                    {
                        AddSampleValue(sample, datasetProduct.Product, summarySection, rateSensorUseValue);
                        AddSampleValue(sample, datasetProduct.Product, summarySection, targetRateSensorUseValue);
                    }
                }
            }
            else
            {
                // Without section data, the values are attached to the product with no section.
                AddSampleValue(sample, datasetProduct.Product, null, rateSensorUseValue);
                AddSampleValue(sample, datasetProduct.Product, null, targetRateSensorUseValue);
            }
        }

        /// <summary>
        /// Samples without sections add nothing. For each row, seed rate and spacing are calculated
        /// by GetCalculatedRates. Target rate is added only if present, and singulation, skips,
        /// doubles, spacing CV, ground contact and ride come from row attributes. Down force and
        /// net applied force are scaled by the class constants.
        /// </summary>
        private void ReadSeedSample(Brimeto.Ag.FarmModel.SampleBuilder sample, IXRAREXSample info, IXRAREXDatasetProduct datasetProduct, Dictionary<string, Brimeto.Ag.FarmModel.ISection> sectionLookup)
        {
            if (info.Sample.SampleSectionCollection != null)
            {
                Brimeto.Ag.FarmModel.Product product = datasetProduct.Product;
                foreach (CyleTo2.ICNHV2SampleSection section in info.Sample.SampleSectionCollection.AsEnumerable())
                {
                    var summarySection = GetOrAddSection(sectionLookup, section);
                    if (section.SampleSubSectionCollection != null && section.SampleSubSectionCollection.Count > 0 && datasetProduct.HasSubSections)
                    {
                        foreach (CyleTo2.ICNHV2SampleSubSection subSection in section.SampleSubSectionCollection.AsEnumerable())
                        {
                            var summarySubSection = GetOrAddSubSection(sectionLookup, (Brimeto.Ag.FarmModel.Section)summarySection, subSection);
                            double seedRate = 0d;
                            double seedSpacing = 0d;
                            // The subsection overload scales the raw rate by 1000 and divides by
                            // covered area.
                            GetCalculatedRates(info.Sample, subSection, out seedRate, out seedSpacing);
                            AddSampleValue(sample, product, summarySubSection, new Brimeto.Ag.FarmModel.SensorUseValueBuilder
                            {
                                SensorUse = datasetProduct.RateSensorUse,
                                Value = seedRate
                            });

                            AddSampleValue(sample, product, summarySubSection, new Brimeto.Ag.FarmModel.SensorUseValueBuilder
                            {
                                SensorUse = datasetProduct.SeedSpacingSensorUse,
                                Value = seedSpacing
                            });

                            // The target rate uses the dataset's own target SensorUse and is added
                            // only when the attribute exists.
                            LoadAttributeValue<double>(sample, subSection, product, summarySubSection, CyleTo2.CNHV2AttributeType.CNHV2A_TargetRate, datasetProduct.TargetRateSensorUse);
                            LoadAttributeValue<double>(sample, subSection, summarySubSection, CyleTo2.CNHV2AttributeType.CNHV2A_Singulation);
                            LoadAttributeValue<double>(sample, subSection, summarySubSection, CyleTo2.CNHV2AttributeType.CNHV2A_Skips);
                            LoadAttributeValue<double>(sample, subSection, summarySubSection, CyleTo2.CNHV2AttributeType.CNHV2A_Doubles);
                            LoadAttributeValue<double>(sample, subSection, summarySubSection, CyleTo2.CNHV2AttributeType.CNHV2A_SpacingCV);

                            // Down force is multiplied only. Net applied force is multiplied and
                            // then offset.
                            LoadAttributeValue<double>(sample, subSection, summarySubSection, CyleTo2.CNHV2AttributeType.CNHV2A_DownForce, _downForceConv);
                            LoadAttributeValue<double>(sample, subSection, summarySubSection, CyleTo2.CNHV2AttributeType.CNHV2A_NetAppliedForce, _netAppForceConv, _netAppForceOffset);

                            LoadAttributeValue<double>(sample, subSection, summarySubSection, CyleTo2.CNHV2AttributeType.CNHV2A_GroundContact);
                            LoadAttributeValue<double>(sample, subSection, summarySubSection, CyleTo2.CNHV2AttributeType.CNHV2A_RowUnitRide);
                        }
                    }
                    else
                    {
                        double seedRate = 0;
                        double seedSpacing = 0;
                        // The section overload takes the raw rate unchanged and splits the section
                        // width evenly across its subsections.
                        GetCalculatedRates(info.Sample, section, out seedRate, out seedSpacing);
                        AddSampleValue(sample, product, summarySection, new Brimeto.Ag.FarmModel.SensorUseValueBuilder
                        {
                            SensorUse = datasetProduct.RateSensorUse,
                            Value = seedRate
                        });

                        AddSampleValue(sample, product, summarySection, new Brimeto.Ag.FarmModel.SensorUseValueBuilder
                        {
                            SensorUse = datasetProduct.SeedSpacingSensorUse,
                            Value = seedSpacing
                        });

                        LoadAttributeValue<double>(sample, section, product, summarySection, CyleTo2.CNHV2AttributeType.CNHV2A_TargetRate, datasetProduct.TargetRateSensorUse);

                        LoadAttributeValue<double>(sample, section, summarySection, CyleTo2.CNHV2AttributeType.CNHV2A_Singulation);
                        LoadAttributeValue<double>(sample, section, summarySection, CyleTo2.CNHV2AttributeType.CNHV2A_Skips);
                        LoadAttributeValue<double>(sample, section, summarySection, CyleTo2.CNHV2AttributeType.CNHV2A_Doubles);
                        LoadAttributeValue<double>(sample, section, summarySection, CyleTo2.CNHV2AttributeType.CNHV2A_SpacingCV);

                        LoadAttributeValue<double>(sample, section, summarySection, CyleTo2.CNHV2AttributeType.CNHV2A_DownForce, _downForceConv);
                        LoadAttributeValue<double>(sample, section, summarySection, CyleTo2.CNHV2AttributeType.CNHV2A_NetAppliedForce, _netAppForceConv, _netAppForceOffset);

                        LoadAttributeValue<double>(sample, section, summarySection, CyleTo2.CNHV2AttributeType.CNHV2A_GroundContact);
                        LoadAttributeValue<double>(sample, section, summarySection, CyleTo2.CNHV2AttributeType.CNHV2A_RowUnitRide);
                    }
                }
            }
        }

        /// <summary>
        /// Spacing works out as 1 / (rate × row width) whenever distance is non-zero. Example: rate
        /// 8, width 3 with 6 subsections gives row width 0.5. Distance 2 gives area 1 and 8 seeds,
        /// so spacing is 2 / 8 = 0.25. A zero distance, rate or width gives spacing 0. The rate is
        /// returned as read.
        /// </summary>
        private void GetCalculatedRates(CyleTo2.ICNHV2DatasetSample ixrarexSample, CyleTo2.ICNHV2SampleSection ixrarexSection, out double seedRate, out double seedSpacing)
        {
            seedRate = Helper.GetAttribute<double>(ixrarexSection, CyleTo2.CNHV2AttributeType.CNHV2A_RxRate) ?? 0d;
            double sectionWidth = Helper.GetProperty<double>(ixrarexSection, CyleTo2.CNHV2PropertyType.CNHV2P_Width) ?? 0d;
            double subSectionWidth = ixrarexSection.SampleSubSectionCollection.Count > 0 ? sectionWidth / ixrarexSection.SampleSubSectionCollection.Count : sectionWidth;
            double dist = ixrarexSample.Distance;
            double area = dist * subSectionWidth;

            double seeds = seedRate * area;
            seedSpacing = seeds != 0 ? dist / seeds : 0;
        }

        /// <summary>
        /// The raw rate is multiplied by 1000, and seedRate is that value times the interval
        /// divided by covered area. Example: raw 0.004 becomes 4. Interval 1, distance 2 and width
        /// 0.5 give area 1, so seedRate is 4, seeds 4 and spacing 2 / 4 = 0.5. A zero area makes
        /// both results 0.
        /// </summary>
        private void GetCalculatedRates(CyleTo2.ICNHV2DatasetSample ixrarexSample, CyleTo2.ICNHV2SampleSubSection ixrarexSubSection, out double seedRate, out double seedSpacing)
        {
            // convert to m
            double rate = Helper.GetAttribute<double>(ixrarexSubSection, CyleTo2.CNHV2AttributeType.CNHV2A_RxRate) ?? 0d;
            rate *= 1000d;
            double subSectionWidth = Helper.GetProperty<double>(ixrarexSubSection, CyleTo2.CNHV2PropertyType.CNHV2P_Width) ?? 0d;
            double timeSpan = ixrarexSample.SamplingInterval;
            double dist = ixrarexSample.Distance;
            double area = dist * subSectionWidth;

            seedRate = area > 0 ? rate * timeSpan / area : 0;

            double seeds = seedRate * area;
            seedSpacing = seeds != 0 ? dist / seeds : 0;
        }

        /// <summary>
        /// Returns null when the form has no entry in the lookup. Otherwise the shared SensorUse
        /// for that sensor gets this dataset's channels appended.
        /// </summary>
        private Brimeto.Ag.FarmModel.SensorUse CreateRateSensorUse(ProductForm productForm, IDictionary<ProductForm, Sensor> sensorLookup, IList<Brimeto.Ag.FarmModel.SensorChannelUse> channels)
        {
            Sensor rateSensor = GetRateSensor(productForm, sensorLookup);
            if (rateSensor != null)
            {
                return GetOrAddSensorUse(rateSensor, channels);
            }

            return null;
        }

        /// <summary>
        /// Returns null when the attribute is missing or no SensorUse exists, which makes the later
        /// AddSampleValue calls skip the value.
        /// </summary>
        private Brimeto.Ag.FarmModel.SensorUseValueBuilder CreateRateSensorUseValue(CyleTo2.ICNHV2DatasetSample ixrarexSample, CyleTo2.CNHV2AttributeType attributeType, Brimeto.Ag.FarmModel.SensorUse rateSensorUse)
        {
            double? rateValue = Helper.GetAttribute<double>(ixrarexSample, attributeType);
            if (rateValue.HasValue && rateSensorUse != null)
            {
                return new Brimeto.Ag.FarmModel.SensorUseValueBuilder
                {
                    SensorUse = rateSensorUse,
                    Value = rateValue.Value
                };
            }

            return null;
        }

        /// <summary>
        /// Builds one channel per section of a single stored sample. Each channel holds the section
        /// followed by its subsections. As a side effect, sectionLookup is filled so later
        /// per-sample calls return these same section objects. A dataset with no samples gives no
        /// channels.
        /// </summary>
        private IList<Brimeto.Ag.FarmModel.SensorChannelUse> CreateChannels(CyleTo2.ICNHV2Dataset dataset, IDictionary<string, Brimeto.Ag.FarmModel.ISection> sectionLookup)
        {
            List<Brimeto.Ag.FarmModel.SensorChannelUse> channels = new List<Brimeto.Ag.FarmModel.SensorChannelUse>();

            // NOTE section dictionary is empty so we have to load it from a sample.
            if (dataset.DatasetSampleCollection.Count > 0)
            {
                foreach (CyleTo2.ICNHV2SampleSection section in dataset.DatasetSampleCollection[1].SampleSectionCollection.AsEnumerable())
                {
                    var summarySection = GetOrAddSection(sectionLookup, section);
                    var channel = new Brimeto.Ag.FarmModel.SensorChannelUse();
                    channel.Sections.Add(summarySection);
                    foreach (CyleTo2.ICNHV2SampleSubSection subSection in section.SampleSubSectionCollection.AsEnumerable())
                    {
                        var summarySubSection = GetOrAddSubSection(sectionLookup, (Brimeto.Ag.FarmModel.Section)summarySection, subSection);
                        channel.Sections.Add(summarySubSection);
                    }

                    channels.Add(channel);
                }
            }

            return channels;
        }

        /// <summary>
        /// Matches an existing use by product key. A new use starts at zero totals, so the caller's
        /// += adds to 0. Tank mixes get a TankMixProductUse built from the mix.
        /// </summary>
        private Brimeto.Ag.FarmModel.ProductUse GetOrAddProductUse(Session session, Brimeto.Ag.FarmModel.Product product)
        {
            // Add product quantity
            Brimeto.Ag.FarmModel.ProductUse productUse = session.Products.Find(t => t.Product.Key == product.Key);
            if (productUse == null)
            {
                if (product is Brimeto.Ag.FarmModel.TankMix)
                {
                    productUse = new TankMixProductUse(product as TankMix);
                }
                else
                {
                    productUse = new Brimeto.Ag.FarmModel.ProductUse();
                    productUse.Product = product;
                }

                productUse.QuantityTotals.Reported = 0;
                productUse.AreaTotals.Reported = 0;

                session.Products.Add(productUse);
            }

            return productUse;
        }

        /// <summary>
        /// Field notes are an optional interface on the task, and nothing changes when it is
        /// absent. Each enum value is mapped onto the session conditions. A value with no case
        /// keeps the default: UNKNOWN, −1 degrees or an empty string.
        /// </summary>
        private void ReadFieldNotes(Brimeto.Ag.FarmModel.Session session)
        {
            CyleTo2.ICNHV2FieldNotes fieldNote = (CyleTo2.ICNHV2FieldNotes)_task.GetAdditionalInterface(CyleTo2.CNHV2DAdditionalInterface.CNHV2DATI_FieldNote);

            if (fieldNote != null)
            {
                // push all field notes to other notes...
                Brimeto.Ag.FarmModel.SkyCondition skyCondition = Brimeto.Ag.FarmModel.SkyCondition.UNKNOWN;
                switch (fieldNote.SkyCondition)
                {
                    case CyleTo2.CNHV2SkyCondition.CNHV2SC_Dark:
                        skyCondition = Brimeto.Ag.FarmModel.SkyCondition.Night;
                        break;
                    case CyleTo2.CNHV2SkyCondition.CNHV2SC_Cloudy:
                        skyCondition = Brimeto.Ag.FarmModel.SkyCondition.CLOUDY;
                        break;
                    case CyleTo2.CNHV2SkyCondition.CNHV2SC_Cold:
                        skyCondition = Brimeto.Ag.FarmModel.SkyCondition.Cold;
                        break;
                    case CyleTo2.CNHV2SkyCondition.CNHV2SC_Hot:
                        skyCondition = Brimeto.Ag.FarmModel.SkyCondition.Hot;
                        break;
                    case CyleTo2.CNHV2SkyCondition.CNHV2SC_Sunny:
                        skyCondition = Brimeto.Ag.FarmModel.SkyCondition.SUNNY;
                        break;
                    case CyleTo2.CNHV2SkyCondition.CNHV2SC_Rainy:
                        skyCondition = Brimeto.Ag.FarmModel.SkyCondition.RAINY;
                        break;
                    case CyleTo2.CNHV2SkyCondition.CNHV2SC_ChanceRain:
                        skyCondition = Brimeto.Ag.FarmModel.SkyCondition.ChanceOfRain;
                        break;
                    case CyleTo2.CNHV2SkyCondition.CNHV2SC_Foggy:
                    case CyleTo2.CNHV2SkyCondition.CNHV2SC_uint16_t_MAX:
                        skyCondition = Brimeto.Ag.FarmModel.SkyCondition.UNKNOWN;
                        break;
                }

                session.Conditions.SkyCondition = skyCondition;
                // Directions are compass degrees clockwise from north. −1 stands for no single
                // direction: multi-directional, variable or unset.
                int windDirDeg = -1;
                switch (fieldNote.WindDirection)
                {
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_East:
                        windDirDeg = 90;
                        break;
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_North:
                        windDirDeg = 0;
                        break;
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_NorthEast:
                        windDirDeg = 45;
                        break;
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_NorthWest:
                        windDirDeg = 315;
                        break;
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_South:
                        windDirDeg = 180;
                        break;
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_SouthEast:
                        windDirDeg = 135;
                        break;
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_SouthWest:
                        windDirDeg = 225;
                        break;
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_West:
                        windDirDeg = 270;
                        break;
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_MultiDir:
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_Variable:
                    case CyleTo2.CNHV2WindDirection.CNHV2WD_uint16_t_MAX:
                        windDirDeg = -1;
                        break;
                }

                session.Conditions.WindDirectionDEG = windDirDeg;
                Brimeto.Ag.FarmModel.SoilCondition soilCondition = Brimeto.Ag.FarmModel.SoilCondition.UNKNOWN;
                switch (fieldNote.MoistureCondition)
                {
                    case CyleTo2.CNHV2MoistureCondition.CNHV2MC_Dry:
                        soilCondition = Brimeto.Ag.FarmModel.SoilCondition.DRY;
                        break;
                    case CyleTo2.CNHV2MoistureCondition.CNHV2MC_Moist:
                        soilCondition = Brimeto.Ag.FarmModel.SoilCondition.Moist;
                        break;
                    case CyleTo2.CNHV2MoistureCondition.CNHV2MC_Saturated:
                        soilCondition = Brimeto.Ag.FarmModel.SoilCondition.VERY_WET;
                        break;
                    case CyleTo2.CNHV2MoistureCondition.CNHV2MC_Wet:
                        soilCondition = Brimeto.Ag.FarmModel.SoilCondition.WET;
                        break;
                    case CyleTo2.CNHV2MoistureCondition.CNHV2MC_Damp:
                        soilCondition = Brimeto.Ag.FarmModel.SoilCondition.Damp;
                        break;
                    case CyleTo2.CNHV2MoistureCondition.CNHV2MC_uint16_t_MAX:
                    case CyleTo2.CNHV2MoistureCondition.CNHV2MC_Standing:
                        soilCondition = Brimeto.Ag.FarmModel.SoilCondition.UNKNOWN;
                        break;
                }

                session.Conditions.SoilCondition = soilCondition;
                Brimeto.Ag.FarmModel.SoilType soilType = Brimeto.Ag.FarmModel.SoilType.UNKNOWN;
                switch (fieldNote.SoilTexture)
                {
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_Sand:
                        soilType = Brimeto.Ag.FarmModel.SoilType.SANDY;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_SiltyClay:
                        soilType = Brimeto.Ag.FarmModel.SoilType.SILTY_CLAY;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_Clay:
                        soilType = Brimeto.Ag.FarmModel.SoilType.CLAY;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_Silt:
                        soilType = Brimeto.Ag.FarmModel.SoilType.SILT;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_ClayLoam:
                        soilType = Brimeto.Ag.FarmModel.SoilType.CLAY_LOAM;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_SiltyClayLoam:
                        soilType = Brimeto.Ag.FarmModel.SoilType.SILT_CLAY_LOAM;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_SandyClayLoam:
                        soilType = Brimeto.Ag.FarmModel.SoilType.SANDY_CLAY_LOAM;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_Loam:
                        soilType = Brimeto.Ag.FarmModel.SoilType.CLAY;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_Humus:
                        soilType = Brimeto.Ag.FarmModel.SoilType.Humus;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_LoamySand:
                        soilType = Brimeto.Ag.FarmModel.SoilType.LOAMY_SAND;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_SandyLoam:
                        soilType = Brimeto.Ag.FarmModel.SoilType.SANDY_LOAM;
                        break;
                    case CyleTo2.CNHV2SoilTexture.CNHV2ST_SandyClay:
                        soilType = Brimeto.Ag.FarmModel.SoilType.SANDY_CLAY;
                        break;
                }

                session.Conditions.SoilType = soilType;
                // Residue and soil-dirt condition have no model field and go only into the text
                // notes.
                string residue = string.Empty;
                switch (fieldNote.CropResidue)
                {
                    case CyleTo2.CNHV2CropResidue.CNHV2CR_High:
                        residue = "High";
                        break;
                    case CyleTo2.CNHV2CropResidue.CNHV2CR_Medium:
                        residue = "Medium";
                        break;
                    case CyleTo2.CNHV2CropResidue.CNHV2CR_Low:
                        residue = "Low";
                        break;
                    case CyleTo2.CNHV2CropResidue.CNHV2CR_None:
                        residue = "None";
                        break;
                    case CyleTo2.CNHV2CropResidue.CNHV2CR_uint16_t_MAX:
                        residue = string.Empty;
                        break;
                    case CyleTo2.CNHV2CropResidue.CNHV2CR_Unknown:
                        residue = "Unknown";
                        break;
                }

                string condition = string.Empty;
                switch (fieldNote.SoilCondition)
                {
                    case CyleTo2.CNHV2SoilCondition.CNHV2SCon_Cloddy:
                        condition = "Cloddy";
                        break;
                    case CyleTo2.CNHV2SoilCondition.CNHV2SCon_Crust:
                        condition = "Crust";
                        break;
                    case CyleTo2.CNHV2SoilCondition.CNHV2SCon_Fine:
                        condition = "Fine";
                        break;
                    case CyleTo2.CNHV2SoilCondition.CNHV2SCon_Medium:
                        condition = "Medium";
                        break;
                    case CyleTo2.CNHV2SoilCondition.CNHV2SCon_uint16_t_MAX:
                    case CyleTo2.CNHV2SoilCondition.CNHV2SCon_Unknown:
                        condition = "Unknown";
                        break;
                }

                // Labelled fields come first, one per line, and empty ones are left out. After a
                // blank line come the five free notes, also skipping empty ones. For example,
                // residue Low adds "Crop Residue: Low" followed by a newline.
                string otherNotes = string.Empty;
                otherNotes += AddNote("Observation Time: ", fieldNote.ObservationTime.ToString());
                otherNotes += AddNote("Crop Residue: ", residue);
                otherNotes += AddNote("Soil Dirt Condition: ", condition);
                otherNotes += AddNote("Spray Tip Name: ", fieldNote.SprayTipName);
                otherNotes += AddNote("Spray Tip SUID: ", fieldNote.SprayTipSUID);
                otherNotes += Environment.NewLine;
                otherNotes += AddNote(fieldNote.Note1);
                otherNotes += AddNote(fieldNote.Note2);
                otherNotes += AddNote(fieldNote.Note3);
                otherNotes += AddNote(fieldNote.Note4);
                otherNotes += AddNote(fieldNote.Note5);

                // Push Note Data.
                session.Conditions.OtherNotes = otherNotes;
                double windSpeedMps = fieldNote.WindSpeed;
                windSpeedMps = windSpeedMps / 1000;
                double windSpeedKph = windSpeedMps * 3600;
                session.Conditions.WindSpeedKPH = windSpeedKph;
                session.Conditions.Temperature = fieldNote.Temperature;
                session.Conditions.Humidity = fieldNote.Humidity;
            }
        }

        /// <summary>
        /// A note with no label, so only non-empty text followed by a newline is added.
        /// </summary>
        private string AddNote(string note)
        {
            return AddNote("", note);
        }

        /// <summary>
        /// Returns prefix, note and a newline, or an empty string when the note is null or empty,
        /// so blank fields leave no line.
        /// </summary>
        private string AddNote(string prefix, string note)
        {
            if (!string.IsNullOrEmpty(note))
            {
                return prefix + note + Environment.NewLine;
            }

            return "";
        }

        /// <summary>
        /// Does nothing for tasks without spatial data. Each call creates a new DataSet with a
        /// fresh GUID key. Samples from all datasets are merged by sample ID into one model sample,
        /// which gets its common values, then the per-dataset values, then the caller's step. The
        /// builder is disposed when the loop ends.
        /// </summary>
        private void ImportDatasets(Brimeto.Ag.FarmModel.Session session, Action<Brimeto.Ag.FarmModel.SampleBuilder, IEnumerable<IXRAREXSample>> processSample = null)
        {
            if (!_task.HasSpatialData)
            {
                return;
            }

            Guid tempDataSetGUID = Guid.NewGuid();
            Brimeto.Ag.FarmModel.DataSet dataSet = new Brimeto.Ag.FarmModel.DataSet(tempDataSetGUID.ToString());
            using (Brimeto.Ag.FarmModel.SampleListBuilder builder = dataSet.Samples.Open())
            {
                // Pairs every sample with its dataset, then groups by sample ID. Datasets that log
                // the same ID contribute one entry each to a single group.
                foreach (var grp in GetDatasets().SelectMany(dataset => dataset.DatasetSampleCollection.Cast<CyleTo2.ICNHV2DatasetSample>(), (dataset, sample) => new { dataset = dataset, sample = sample }).Select(a => new { pair = new IXRAREXSample { Dataset = a.dataset, Sample = a.sample } }).GroupBy(a => a.pair.Sample.ID, a => a.pair).Select(pairGroup => pairGroup))
                {
                    // The first entry in the group supplies position, time, interval, distance,
                    // width, elevation and heading for the merged sample.
                    CyleTo2.ICNHV2DatasetSample ixrarexSample = grp.First().Sample;
                    // Samples whose GPS is still initialising are dropped entirely, together with
                    // their values from every dataset.
                    if (ixrarexSample.GPSFixStatus != CyleTo2.CNHV2GPSFixStatus.CNHV2GFS_Init)
                    {
                        Brimeto.Ag.FarmModel.SampleBuilder sample = new Brimeto.Ag.FarmModel.SampleBuilder
                        {
                            Geometry = new Brimeto.Ag.FarmModel.Spatial.Point
                            {
                                Latitude = ixrarexSample.Latitude,
                                Longitude = ixrarexSample.Longitude
                            },
                            CreatedUTC = ixrarexSample.Timestamp.ConvertTimeToUtc(Helper.UserSettings.DefaultLocalTime)
                        };

                        // Engaged is 1 when any dataset's copy of this sample reports Working.
                        AddSampleValue<double>(sample, PointEngaged(grp) ? 1d : 0d, SensorType.Engaged);
                        AddSampleValue<double>(sample, ixrarexSample.SamplingInterval, SensorType.Duration);
                        AddSampleValue<double>(sample, ixrarexSample.Distance, SensorType.Distance);
                        AddSampleValue<double>(sample, ixrarexSample.Width, SensorType.Width);
                        AddSampleValue<double>(sample, ixrarexSample.Elevation, SensorType.Elevation);
                        AddSampleValue<double>(sample, ixrarexSample.Heading, SensorType.Heading);

                        // The per-dataset values are added before the caller's step, so callbacks
                        // can read values such as FuelUsed.
                        ReadDatasets(sample, grp);

                        processSample?.Invoke(sample, grp);

                        builder.Add(sample);
                    }
                }
            }

            // The DataSet is attached even if every sample was filtered out.
            session.DataSets.Add(dataSet);
        }

        /// <summary>
        /// The order matters: vehicle performance must run before extended vehicle performance,
        /// because the extended step reads the FuelUsed value that vehicle performance adds.
        /// </summary>
        protected virtual void ReadDatasets(Brimeto.Ag.FarmModel.SampleBuilder sample, System.Linq.IGrouping<uint, IXRAREXSample> grp)
        {
            ImportMachineGpsData(sample, grp);
            ImportVehiclePerformance(sample, grp);
            ImportExtendedVehiclePerformance(sample, grp);
            ImportMachineIdleEvents(sample, grp);
            ImportTransportEvents(sample, grp);
            ImportMarkers(sample, grp);
        }

        /// <summary>
        /// By default every dataset of the task is included. Subclasses can narrow the set that
        /// gets merged.
        /// </summary>
        protected virtual IEnumerable<CyleTo2.ICNHV2Dataset> GetDatasets()
        {
            return _task.DatasetCollection.Cast<CyleTo2.ICNHV2Dataset>();
        }

        /// <summary>
        /// True when at least one dataset's copy of the sample has Working status.
        /// </summary>
        internal virtual bool PointEngaged(IGrouping<uint, IXRAREXSample> sampleGrouping)
        {
            return sampleGrouping.Any(s => s.Sample.WorkStatus == CyleTo2.CNHV2WorkStatusType.CNHV2WS_Working);
        }

        /// <summary>
        /// Takes the first entry whose dataset type is not the uint16_t_MAX value. The fix status
        /// is mapped to the model's quality enum and stored as its integer value.
        /// </summary>
        private void ImportMachineGpsData(Brimeto.Ag.FarmModel.SampleBuilder sample, IEnumerable<IXRAREXSample> infos)
        {
            IXRAREXSample info = infos.FirstOrDefault(s => s.Dataset.Type != CyleTo2.CNHV2DatasetType.CNHV2_uint16_t_MAX);
            if (info == null)
            {
                return;
            }

            Brimeto.Ag.FarmModel.GPSQuality quality = Brimeto.Ag.FarmModel.GPSQuality.Unknown;
            switch (info.Sample.GPSFixStatus)
            {
                case CyleTo2.CNHV2GPSFixStatus.CNHV2GFS_DGPS:
                    quality = Brimeto.Ag.FarmModel.GPSQuality.DGPS;
                    break;
                case CyleTo2.CNHV2GPSFixStatus.CNHV2GFS_SimulationMode:
                    quality = Brimeto.Ag.FarmModel.GPSQuality.Simulator;
                    break;
                case CyleTo2.CNHV2GPSFixStatus.CNHV2GFS_SPS:
                    quality = Brimeto.Ag.FarmModel.GPSQuality.GPSFix;
                    break;
                case CyleTo2.CNHV2GPSFixStatus.CNHV2GFS_RTK:
                    quality = Brimeto.Ag.FarmModel.GPSQuality.FloatRTK;
                    break;
                case CyleTo2.CNHV2GPSFixStatus.CNHV2GFS_FixedRTK:
                    quality = Brimeto.Ag.FarmModel.GPSQuality.FixedRTK;
                    break;
                case CyleTo2.CNHV2GPSFixStatus.CNHV2GFS_Init:
                case CyleTo2.CNHV2GPSFixStatus.CNHV2GFS_uint16_t_MAX:
                default:
                    quality = Brimeto.Ag.FarmModel.GPSQuality.Unknown;
                    break;
            }

            AddSampleValue<double>(sample, (int) quality, SensorType.GpsQuality);
        }

        /// <summary>
        /// Uses only the vehicle-performance entry. FuelUsed is stored as raw × 3600 / interval, so
        /// 0.5 over 2 s becomes 900, and a zero interval stores 0. FuelEconomy is raw fuel divided
        /// by width × distance: 0.5 / (10 × 2) = 0.025, or 0 when that product is not positive.
        /// </summary>
        private void ImportVehiclePerformance(Brimeto.Ag.FarmModel.SampleBuilder sample, IEnumerable<IXRAREXSample> infos)
        {
            IXRAREXSample info = infos.FirstOrDefault(s => s.Dataset.Type == CyleTo2.CNHV2DatasetType.CNHV2DT_VehPerf);
            if (info == null)
            {
                return;
            }

            double timeSpan = info.Sample.SamplingInterval;

            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_EnginePercentLoad);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_EngineHorsepower);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_PtoPercentLoad);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_TransmissionPercentLoad);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_WheelSlip);

            double? fuelUsed = Helper.GetAttribute<double>(info.Sample, CyleTo2.CNHV2AttributeType.CNHV2A_FuelUsed);
            // The nullable overload adds nothing when the attribute is missing, and then
            // FuelEconomy is skipped as well.
            AddSampleValue(sample, fuelUsed, SensorType.FuelUsed, timeSpan > 0 ? 3600 / timeSpan : 0);

            if (fuelUsed.HasValue)
            {
                double q = info.Sample.Width * info.Sample.Distance;
                AddSampleValue(sample, q > 0 ? fuelUsed / q : 0, SensorType.FuelEconomy);
            }
        }

        /// <summary>
        /// Uses only the extended entry. Pressure-type attributes are multiplied by their given
        /// factors, and each boolean is stored as 1 or 0. Then FuelEfficiency and Productivity are
        /// derived from the interval, the width times distance, and the stored FuelUsed.
        /// </summary>
        private void ImportExtendedVehiclePerformance(Brimeto.Ag.FarmModel.SampleBuilder sample, IEnumerable<IXRAREXSample> infos)
        {
            IXRAREXSample info = infos.FirstOrDefault(s => s.Dataset.Type == CyleTo2.CNHV2DatasetType.CNHV2DT_ExtendedVehPerf);
            if (info == null)
            {
                return;
            }

            // Base-cutter pressure and engine oil pressure share the same multiplier. Every other
            // double attribute here is stored unscaled apart from chopper pressure.
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_BaseCutterPressure, 9.80665d);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_BaseCutterMode);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_BatteryVoltage);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_ConveyorRPMs);

            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_CoolantTemperature);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_EngineOilPressure, 9.80665d);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_EngineRPMs);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_FanSpeedRPMs);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_HydraulicOilTemperature);

            // Each bool is converted to 1 or 0 and added only when the attribute is present.
            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_CoolantLevelLow);
            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_EngineOilLevelLow);
            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_HydraulicOilLevelLow);
            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_CoolantTemperatureOOR);
            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_EngineOilPressureOOR);
            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_HydraulicOilTemperatureOOR);

            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_AirFilterStatusOK);
            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_FuelFilterStatusOK);
            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_OilFilterStatusOK);

            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_ConcaveSetting);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_ElevatorStatus);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_Sieve1Setting);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_Sieve2Setting);

            LoadAttributeValue<bool>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_SoftwareEmergyCode);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_UnloadAugerStatus);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_PowerSetting);
            // Chopper hydraulic pressure is multiplied by 10^5.
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_ChopperHydrPress, Math.Pow(10, 5));
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_WorkStatus);

            // Example: a 2 s interval gives 0.000556 h, and width 10 with distance 2 gives an area
            // of 20.
            double timeSpanHours = info.Sample.SamplingInterval / 3600d;
            double area = info.Sample.Width * info.Sample.Distance;
            // A FuelUsed value exists only if this sample ID also has a vehicle-performance entry
            // with the attribute.
            SampleValueBuilder fuelUsedValue = sample.SampleValues.FirstOrDefault(o => o.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.FuelUsed);
            if (fuelUsedValue != null)
            {
                // The stored FuelUsed (900 in the vehicle-performance example) times hours gives
                // back the raw 0.5. Efficiency is then 20 / 0.5 = 40, or 0 when fuel is not
                // positive.
                double fuelUsed = fuelUsedValue.SensorUseValue.Value * timeSpanHours;
                AddSampleValue<double>(sample, fuelUsed > 0 ? area / fuelUsed : 0, SensorType.FuelEfficiency);
            }

            // Area per hour. In the example, 20 / 0.000556 is about 36000. It is 0 when the
            // interval is 0, and added even without fuel data.
            AddSampleValue<double>(sample, timeSpanHours > 0 ? area / timeSpanHours : 0, SensorType.Productivity);
        }

        /// <summary>
        /// Idle duration and reason come from the idle-event entry and are stored unscaled.
        /// </summary>
        private void ImportMachineIdleEvents(Brimeto.Ag.FarmModel.SampleBuilder sample, IEnumerable<IXRAREXSample> infos)
        {
            IXRAREXSample info = infos.FirstOrDefault(s => s.Dataset.Type == CyleTo2.CNHV2DatasetType.CNHV2DT_IdleEventLog);
            if (info == null)
            {
                return;
            }

            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_IdleDuration);
            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_IdleReason);
        }

        /// <summary>
        /// Only the transport event type is read, and only from the transport-event entry.
        /// </summary>
        private void ImportTransportEvents(Brimeto.Ag.FarmModel.SampleBuilder sample, IEnumerable<IXRAREXSample> infos)
        {
            IXRAREXSample info = infos.FirstOrDefault(s => s.Dataset.Type == CyleTo2.CNHV2DatasetType.CNHV2DT_TransportEventLog);
            if (info == null)
            {
                return;
            }

            LoadAttributeValue<double>(sample, info, CyleTo2.CNHV2AttributeType.CNHV2A_TransportEventType);
        }

        /// <summary>
        /// Missing marker SUID or name default to empty strings. The marker is attached only when
        /// the summary returns one.
        /// </summary>
        protected void ImportMarkers(Brimeto.Ag.FarmModel.SampleBuilder sample, IEnumerable<IXRAREXSample> infos)
        {
            IXRAREXSample info = infos.FirstOrDefault(s => s.Dataset.Type == CyleTo2.CNHV2DatasetType.CNHV2DT_Markers);
            if (info == null)
            {
                return;
            }

            string markerSuid = Helper.GetAttribute<string>(info.Sample, CyleTo2.CNHV2AttributeType.CNHV2A_MarkerSUID, String.Empty);
            string markerName = Helper.GetAttribute<string>(info.Sample, CyleTo2.CNHV2AttributeType.CNHV2A_MarkerName, String.Empty);
            Brimeto.Ag.FarmModel.Marker marker = _summary.GetOrAddMarker(markerSuid, markerName);
            if (marker != null)
            {
                sample.Markers.Add(marker);
            }
        }

        /// <summary>
        /// Fills sectionLookup from a stored sample the same way CreateChannels does, but builds no
        /// channels.
        /// </summary>
        private static void CreateSectionLookUps(IDictionary<string, Brimeto.Ag.FarmModel.ISection> sectionLookup, CyleTo2.ICNHV2Dataset dataset)
        {
            // NOTE section dictionary is empty so we have to load it from a sample.
            if (dataset.DatasetSampleCollection.Count > 0)
            {
                foreach (CyleTo2.ICNHV2SampleSection section in dataset.DatasetSampleCollection[1].SampleSectionCollection.AsEnumerable())
                {
                    var summarySection = GetOrAddSection(sectionLookup, section);
                    foreach (CyleTo2.ICNHV2SampleSubSection subSection in section.SampleSubSectionCollection.AsEnumerable())
                    {
                        var summarySubSection = GetOrAddSubSection(sectionLookup, (Brimeto.Ag.FarmModel.Section)summarySection, subSection);
                    }
                }
            }
        }

        /// <summary>
        /// Sections are keyed by their rounded geometry, so equal width, center and inline offset
        /// from any dataset resolve to one Section. Width 3, center 1.5 and top 0 give the key
        /// "Section_3_1.5_0".
        /// </summary>
        private static Brimeto.Ag.FarmModel.ISection GetOrAddSection(IDictionary<string, Brimeto.Ag.FarmModel.ISection> sectionLookup, CyleTo2.ICNHV2SampleSection ixrarexSection)
        {
            double top;
            double center;
            double width;

            GetSectionInfo(ixrarexSection.PropertyCollection, out width, out center, out top);
            string key = $"Section_{width}_{center}_{top}";
            return sectionLookup.GetOrAdd(key, _ => new Brimeto.Ag.FarmModel.Section(key)
            {
                CenterOffset = center,
                InLineOffset = top,
                Width = width
            });
        }

        /// <summary>
        /// The subsection's center is made relative to its parent, and its key is prefixed with the
        /// parent key, so equal rows under different sections stay separate. Example: absolute
        /// center 2.0 under a parent at 1.5 gives 0.5.
        /// </summary>
        private static Brimeto.Ag.FarmModel.ISection GetOrAddSubSection(IDictionary<string, Brimeto.Ag.FarmModel.ISection> subSectionLookup, Brimeto.Ag.FarmModel.Section section, CyleTo2.ICNHV2SampleSubSection ixrarexSubSection)
        {
            double width;
            double center;
            double top;
            GetSectionInfo(ixrarexSubSection.PropertyCollection, out width, out center, out top);

            // subtract off the parent sections center offset to make this width relative
            center -= section.CenterOffset;

            string key = $"{section.Key}_SubSection_{width}_{center}_{top}";
            return subSectionLookup.GetOrAdd(key, _ => new Brimeto.Ag.FarmModel.SubSection(key)
            {
                Section = section,
                Width = width,
                CenterOffset = center,
                InLineOffset = top
            });
        }

        /// <summary>
        /// Missing values give width 0 and inline offset 0. The raw center is shifted by +width/2,
        /// so a missing center becomes 0. Example: width 0.76 with raw center −1.0 gives −0.62. All
        /// three are rounded to 3 decimals, which keeps the section keys stable.
        /// </summary>
        private static void GetSectionInfo(CyleTo2.ICNHV2PropertyColl properties, out double width, out double centerOffset, out double inlineOffset)
        {
            width = Math.Round(Helper.Get<double>(properties, CyleTo2.CNHV2PropertyType.CNHV2P_Width) ?? 0d, 3);
            centerOffset = Math.Round((Helper.Get<double>(properties, CyleTo2.CNHV2PropertyType.CNHV2P_CenterOffset) ?? (-width / 2)) + (width / 2), 3);
            inlineOffset = Math.Round(Helper.Get<double>(properties, CyleTo2.CNHV2PropertyType.CNHV2P_InlineOffset) ?? 0, 3);
        }

        /// <summary>
        /// Returns null for forms with no entry, so callers skip rate values instead of throwing.
        /// </summary>
        private Sensor GetRateSensor(ProductForm productForm, IDictionary<ProductForm, Sensor> sensorDictionary)
        {
            Sensor rateSensor = null;
            if (sensorDictionary.TryGetValue(productForm, out rateSensor))
            {
                return rateSensor;
            }

            return null;
        }

        /// <summary>
        /// Reads the attribute from the whole sample. Nothing is added when it is missing, and the
        /// value is multiplied by conversion.
        /// </summary>
        private void LoadAttributeValue<T>(SampleBuilder sample, IXRAREXSample info, CyleTo2.CNHV2AttributeType type, double conversion = 1) where T : struct
        {
            AddSampleValue<T>(sample, Helper.GetAttribute<T>(info.Sample, type), AttributeLookup[type], conversion);
        }

        /// <summary>
        /// Same as above, with the product attached to the value.
        /// </summary>
        private void LoadAttributeValue<T>(SampleBuilder sample, IXRAREXSample info, CyleTo2.CNHV2AttributeType type, Product product, double conversion = 1) where T : struct
        {
            AddSampleValue<T>(sample, Helper.GetAttribute<T>(info.Sample, type), AttributeLookup[type], product, conversion);
        }

        /// <summary>
        /// The section overload can also add an offset after multiplying: value × conversion +
        /// offset.
        /// </summary>
        private void LoadAttributeValue<T>(SampleBuilder sample, CyleTo2.ICNHV2SampleSection ixrarexSection, ISection section, CyleTo2.CNHV2AttributeType type, double conversion = 1d, double offset = 0.0) where T : struct
        {
            AddSampleValue<T>(sample, Helper.GetAttribute<T>(ixrarexSection, type), AttributeLookup[type], section, conversion, offset);
        }

        private void LoadAttributeValue<T>(SampleBuilder sample, CyleTo2.ICNHV2SampleSubSection ixrarexSubSection, ISection subSection, CyleTo2.CNHV2AttributeType type, double conversion = 1d, double offset = 0.0) where T : struct
        {
            AddSampleValue<T>(sample, Helper.GetAttribute<T>(ixrarexSubSection, type), AttributeLookup[type], subSection, conversion, offset);
        }

        /// <summary>
        /// Uses an explicit SensorUse instead of the attribute table, with no scaling. The value is
        /// added only when the attribute is present.
        /// </summary>
        private void LoadAttributeValue<T>(SampleBuilder sample, CyleTo2.ICNHV2SampleSection ixrarexSection, Product product, ISection section, CyleTo2.CNHV2AttributeType type, SensorUse sensorUse) where T : struct
        {
            T? value = Helper.GetAttribute<T>(ixrarexSection, type);
            if (value != null)
            {
                AddSampleValue(sample, product, section, new SensorUseValueBuilder
                {
                    SensorUse = sensorUse,
                    Value = Convert.ToDouble(value.Value)
                });
            }
        }

        /// <summary>
        /// Subsection form of the explicit-SensorUse overload.
        /// </summary>
        private void LoadAttributeValue<T>(SampleBuilder sample, CyleTo2.ICNHV2SampleSubSection ixrarexSubSection, Product product, ISection subSection, CyleTo2.CNHV2AttributeType type, SensorUse sensorUse) where T : struct
        {
            T? value = Helper.GetAttribute<T>(ixrarexSubSection, type);
            if (value != null)
            {
                AddSampleValue(sample, product, subSection, new SensorUseValueBuilder
                {
                    SensorUse = sensorUse,
                    Value = Convert.ToDouble(value.Value)
                });
            }
        }

        /// <summary>
        /// The core of the nullable overloads: a null value adds nothing, and any other value is
        /// converted to double and multiplied. A bool becomes 1 or 0.
        /// </summary>
        private void AddSampleValue<T>(SampleBuilder sample, T? value, SensorType type, double conversion = 1) where T : struct
        {
            if (value != null)
            {
                sample.SampleValues.Add(CreateSampleValue(Convert.ToDouble(value.Value) * conversion, type));
            }
        }

        /// <summary>
        /// Multiplies first, then adds the offset.
        /// </summary>
        private void AddSampleValue<T>(SampleBuilder sample, T? value, SensorType type, double conversion, double offset) where T : struct
        {
            if (value != null)
            {
                sample.SampleValues.Add(CreateSampleValue(Convert.ToDouble(value.Value) * conversion + offset, type));
            }
        }

        private void AddSampleValue<T>(SampleBuilder sample, T? value, SensorType type, Product product, double conversion = 1) where T : struct
        {
            if (value != null)
            {
                sample.SampleValues.Add(CreateSampleValue(Convert.ToDouble(value.Value) * conversion, type, product, null));
            }
        }

        private void AddSampleValue<T>(SampleBuilder sample, T? value, SensorType type, ISection section, double conversion = 1d, double offset = 0.0) where T : struct
        {
            if (value != null)
            {
                sample.SampleValues.Add(CreateSampleValue(Convert.ToDouble(value.Value) * conversion + offset, type, null, section));
            }
        }

        private void AddSampleValue<T>(SampleBuilder sample, T? value, SensorType type, Product product, ISection section, double conversion = 1) where T : struct
        {
            if (value != null)
            {
                sample.SampleValues.Add(CreateSampleValue(Convert.ToDouble(value.Value) * conversion, type, product, section));
            }
        }

        /// <summary>
        /// Always adds a value, because a non-nullable double has no missing case.
        /// </summary>
        private void AddSampleValue(SampleBuilder sample, double value, SensorType type, Product product, ISection section)
        {
            sample.SampleValues.Add(CreateSampleValue(value, type, product, section));
        }

        /// <summary>
        /// Skips a null builder, which is how missing rates or missing SensorUses are dropped.
        /// </summary>
        private void AddSampleValue(SampleBuilder sample, Product product, ISection section, SensorUseValueBuilder sensorUseValue)
        {
            if (sensorUseValue != null)
            {
                sample.SampleValues.Add(new SampleValueBuilder
                {
                    Product = product,
                    Section = section,
                    SensorUseValue = sensorUseValue
                });
            }
        }

        private SampleValueBuilder CreateSampleValue(double value, SensorType type)
        {
            return CreateSampleValue(value, type, null, null);
        }

        /// <summary>
        /// Every value created here gets its SensorUse from the cache without channels, so it
        /// reuses whatever SensorUse already exists for that sensor.
        /// </summary>
        private SampleValueBuilder CreateSampleValue(double value, SensorType type, Product product, ISection section)
        {
            return new SampleValueBuilder
            {
                Product = product,
                Section = section,
                SensorUseValue = new SensorUseValueBuilder
                {
                    Value = value,
                    SensorUse = GetOrAddSensorUse(type)
                }
            };
        }

        /// <summary>
        /// Resolves the shared Sensor for the type and goes through the same cache.
        /// </summary>
        private SensorUse GetOrAddSensorUse(SensorType type, IList<SensorChannelUse> channels = null)
        {
            return GetOrAddSensorUse(SensorLookup[type], channels);
        }

        /// <summary>
        /// Creates the SensorUse on first use. Each call that passes channels appends them, so two
        /// datasets of the same product form both add their channels to one rate SensorUse.
        /// </summary>
        private SensorUse GetOrAddSensorUse(Sensor sensor, IList<SensorChannelUse> channels = null)
        {
            SensorUse sensorUse = _sensorTypeLookup.GetOrAdd(sensor, CreateSensorUse);
            if (channels != null)
            {
                sensorUse.ChannelUses.AddRange(channels);
            }

            return sensorUse;
        }

        private SensorUse CreateSensorUse(Sensor sensor)
        {
            SensorUse sensorUse = new SensorUse
            {
                Sensor = sensor
            };

            return sensorUse;
        }

        /// <summary>
        /// Tasks are merged in the summary by key, so reads that produce the same key share one
        /// Task. Its name, field, crop and type come from whichever read created it first.
        /// </summary>
        protected Brimeto.Ag.FarmModel.Task GetOrAddTask()
        {
            // Check if current project has the same task
            string key = GetTaskKey();

            // Client, farm and field are fetched or created in the summary in that order, each
            // under its parent.
            Client client = _summary.GetOrAddClient(_grower);
            Farm farm = _summary.GetOrAddFarm(_farm, client);
            Brimeto.Ag.FarmModel.Field field = _summary.GetOrAddField(_field, farm);

            return _summary.Tasks.GetOrAdd(key, _ => new Brimeto.Ag.FarmModel.Task(key)
            {
                Name = GetTaskName(),
                Field = field,
                Crop = _crop,
                Type = GetTaskType()
            });
        }

        /// <summary>
        /// Concatenates operation name, operation instance, field SUID and crop name with no
        /// separator. For example, "Spray", 1, "abc" and "Wheat" give "Spray1abcWheat".
        /// </summary>
        protected virtual string GetTaskKey()
        {
            return _task.OperationName + _task.OperationInstance + _fieldSUID + _crop.Name;
        }

        protected virtual string GetTaskName()
        {
            return _task.Name;
        }

        /// <summary>
        /// Maps the operation type stored during Read onto the model's task type.
        /// </summary>
        protected virtual Brimeto.Ag.FarmModel.TaskType GetTaskType()
        {
            return IXRAREXInfo.GetTAFMOperationType(_type);
        }

        /// <summary>
        /// A task qualifies when its area summary is at least 100 or it has any idle-event
        /// datasets. An area of 99.5 with no idle logs returns false.
        /// </summary>
        public static bool IsInteresting(CyleTo2.ICNHV2Task task)
        {
            return task.AreaSummary >= 100d || task.GetIdleEventLogDatasets().Any();
        }

        /// <summary>
        /// True if any subsection of any sample in the dataset has a valid rate. A single valid row
        /// turns on per-row output for every sample of the dataset.
        /// </summary>
        private bool HasSubSections(CyleTo2.ICNHV2Dataset dataset)
        {
            return dataset.DatasetSampleCollection.AsEnumerable().Any(s => s.SampleSubSectionCollection.AsEnumerable().Any(ss => HasValidApplicationRate(ss)));
        }

        /// <summary>
        /// Valid means present, finite and non-zero. Negative rates count as valid.
        /// </summary>
        private bool HasValidApplicationRate(CyleTo2.ICNHV2SampleSubSection subSection)
        {
            var testRate = Helper.GetAttribute<double>(subSection, CyleTo2.CNHV2AttributeType.CNHV2A_RxRate);
            return testRate != null && !Double.IsNaN(testRate.Value) && !Double.IsInfinity(testRate.Value) && testRate.Value != 0;
        }
    }
}
