/*
 * Maps readable C# member names to fixed string identifiers for sensor and machine readings, such
 * as speed, yield, fuel, engine state and bale measurements. Every member is a public const
 * string, so the compiler copies each value into any assembly that references it, and changing a
 * value here has no effect on such callers until they are rebuilt. The class has no state and no
 * methods, and nothing in it ties one identifier to another or to a unit. The identifiers follow a
 * few spelling schemes, grouped below by blank lines.
 */
namespace Brimeto.Ag.FarmModel.ADAPT
{
    /// <summary>
    /// Declared as an ordinary non-static class, yet it holds only constants; members are reached
    /// through the type name, e.g. SensorDomainIds.Speed, and an instance would expose nothing
    /// more.
    /// </summary>
    public class SensorDomainIds
    {
        /// <summary>
        /// This first block uses values made of "vr" plus a CamelCase description, and the member
        /// name is often shorter than the value, so a text search for the string will not find uses
        /// written with the constant name, and vice versa.
        /// </summary>
        public const string FanSpeedRPMs = "vrFanSpeedActual";
        public const string CoolantTemperature = "vrEngineCoolantTemperature";
        public const string Width = "vrEquipmentWidth";
        public const string Distance = "vrDistanceTraveled";
        public const string Heading = "vrHeading";
        public const string Elevation = "vrElevation";
        public const string Speed = "vrVehicleSpeed";
        public const string Singulation = "vrPlantingSingulation";
        /// <summary>
        /// Duration holds the total-operation-time id; idle time has its own id further down, so
        /// the two are not interchangeable.
        /// </summary>
        public const string Duration = "vrTotalOperationTime";
        public const string Skips = "vrPlantingSkipsCount";
        public const string Doubles = "vrPlantingDoublesCount";
        public const string GrainMoisture = "vrHarvestMoisture";
        public const string GranularSeedRate = "vrSeedRateMassActual";
        public const string SeedRate = "vrSeedRateSeedsActual";
        public const string LiquidRate = "vrSolutionRateLiquid";
        public const string SolidRate = "vrAppRateMassActual";
        public const string VolumeRate = "vrAppRateVolumeActual";
        public const string Area = "vrTotalAreaCovered";
        public const string Mass = "vrTotalQuantityAppliedMass";
        /// <summary>
        /// Names and values do not line up one to one: MassYield holds the per-area wet-mass id,
        /// while WetMassYield holds the plain wet-mass id, so choose the constant by its value
        /// rather than its name.
        /// </summary>
        public const string MassYield = "vrYieldWetMassPerArea";
        public const string WetMassYield = "vrYieldWetMass";
        public const string DownForceMargin = "vrDownForceMargin";
        public const string DownForce = "vrDownForceApplied";
        public const string GroundContact = "vrGroundContact";
        public const string Turnout = "vrTurnout";
        public const string EngineLoad = "vrEngineLoadCurrentSpeed";
        public const string FuelUsed = "vrFuelTotal";
        public const string EngineOilPressure = "vrEngineOilPressure";
        public const string BatteryVoltage = "vrBatteryVoltage";
        public const string HydraulicOilTemperature = "vrHydraulicOilTemperature";
        public const string FuelEconomy = "vrFuelProductivity";
        public const string Productivity = "vrAreaProductivity";
        public const string GrainFlow = "vrYieldWetMassFlow";
        public const string CalibrationFactor = "vrYieldCalibration";
        public const string PitchAngle = "vrPitchAngle";
        public const string RollAngle = "vrRollAngle";
        public const string BaleCount = "vrBaleTotal";
        public const string WindSpeed = "vrWindSpeed";
        public const string SeedSpacing = "vrSeedSpacing";
        public const string SpacingCV = "vrActualSeedSpacingCV";
        public const string SeedTargetRate = "vrSeedRateSeedsTarget";
        /// <summary>
        /// DisplayDryYield maps to "vrYieldMass", which carries no "dry" in its text; here too the
        /// value, not the member name, decides what the id stands for.
        /// </summary>
        public const string DisplayDryYield = "vrYieldMass";
        public const string YieldVolumePerArea = "vrYieldVolumePerArea";
        /// <summary>
        /// Unlike every entry above, this value starts with "dt" rather than "vr", so any selection
        /// of ids by the "vr" prefix would leave it out.
        /// </summary>
        public const string RecordingStatus = "dtRecordingStatus";

        /// <summary>
        /// From here until FuelRate the values drop the prefix and mostly use lower camelCase,
        /// though several keep capitals (NDVI, XTE, HDOP, PDOP, VDOP, PTOLoad); letter case is part
        /// of each value, and some values are not derived from their names at all, e.g.
        /// CrossTrackError is "XTE", so none of them can be rebuilt from member names by a simple
        /// case rule.
        /// </summary>
        public const string AnhydrousRate           = "anhydrousRate";
        public const string Population              = "population";
        public const string NDVI                    = "NDVI";
        public const string CrossTrackError         = "XTE";
        public const string AppliedRate             = "appliedRate";
        public const string GPSQuality              = "gpsQuality";
        /// <summary>
        /// The member name is all capitals, but its value is the lower-case "unknown".
        /// </summary>
        public const string UNKNOWN                 = "unknown";

        public const string OilPressure             = "oilPressure";
        public const string WaterTemperature        = "waterTemperature";
        public const string TransmissionTemperature = "transmissionTemperature";
        public const string WheelSlip               = "wheelSlip";
        public const string FuelUsage               = "fuelUsage";
        public const string WheelSpeed              = "wheelSpeed";

        public const string HDOP                    = "HDOP";
        public const string PDOP                    = "PDOP";
        public const string VDOP                    = "VDOP";
        public const string PositionQuality         = "positionQuality";

        public const string RowUnitRide             = "rowUnitRide";
        public const string CottonFlow              = "cottonFlow";
        public const string EnginePower             = "enginePower";
        public const string PTOLoad                 = "PTOLoad";
        public const string TransmissionLoad        = "transmissionLoad";
        public const string BaseCutterPressure      = "baseCutterPressure";
        public const string BaseCutterMode          = "baseCutterMode";
        public const string ConveyorRPMs            = "conveyorRPMs";
        public const string CoolantLevelLow         = "coolantLevelLow";
        public const string CoolantTemperatureOOR   = "coolantTemperatureOOR";
        public const string EngineOilLevelLow       = "engineOilLevelLow";
        public const string EngineOilPressureOOR    = "engineOilPressureOOR";
        public const string EngineRPMs              = "engineRPMs";
        public const string HydraulicOilLevelLow    = "hydraulicOilLevelLow";
        public const string HydraulicOilTemperatureOOR = "hydraulicOilTemperatureOOR";
        public const string ChopperHydraulicPressure= "chopperHydraulicPressure";
        public const string InWork                  = "inWork";
        public const string PowerSetting            = "powerSetting";

        public const string AirFilterStatusOK       = "airFilterStatusOK";
        public const string ConcaveSetting          = "concaveSetting";
        public const string ElevatorStatus          = "elevatorStatus";
        public const string FuelFilterStatusOK      = "fuelFilterStatusOK";
        public const string OilFilterStatusOK       = "oilFilterStatusOK";
        public const string Sieve1Setting           = "sieve1Setting";
        public const string Sieve2Setting           = "sieve2Setting";
        public const string SoftwareEmergencyStopCode = "softwareEmergencyStopCode";
        public const string UnloadAugerStatus       = "unloadAugerStatus";
        public const string IdleReason              = "idleReason";
        public const string IdleDuration            = "idleDuration";
        public const string Engaged                 = "engaged";
        public const string DisplayYield            = "displayYield";
        public const string DisplayCapacity         = "displayCapacity";
        public const string TachometerHours         = "tachometerHours";
        public const string ConcaveClearance        = "concaveClearance";
        public const string CylinderSpeed           = "cylinderSpeed";
        public const string GrainBinAvgMoisture     = "grainBinAvgMoisture";
        public const string SeparatorHours          = "seperatorHours";
        public const string GrainFlowVolume         = "grainFlowVolume";
        public const string ElevatorSpeed           = "elevatorSpeed";
        public const string DryMatter               = "dryMatter";
        public const string BaleCapacity            = "baleCapacity";
        public const string BaleSliceThickness      = "baleSliceThickness";
        public const string BaleNumberKnivesUsed    = "baleNumberKnivesUsed";
        public const string BaleCutLength           = "baleCutLength";
        public const string BaleTagCycle            = "baleTagCycle";
        public const string BaleSliceMoisture       = "baleSliceMoisture";
        public const string BaleAvgWorkRate         = "baleAvgWorkRate";
        public const string BaleSlicePressure       = "baleSlicePressure";
        public const string BaleSlices              = "baleSlices";
        public const string BaleWeight              = "baleWeight";
        public const string BaleLength              = "baleLength";
        public const string BaleDryWeight           = "baleDryWeight";
        public const string BaleMoisture            = "baleMoisture";
        public const string BaleDensity             = "baleDensity";
        public const string BaleActualLength        = "baleActualLength";
        public const string BaleTargetLength        = "baleTargetLength";
        public const string BaleTargetApplicationRate = "baleTargetApplicationRate";
        public const string BaleActualApplicationRate = "baleAcutalApplicationRate";
        public const string ChafferClearance        = "chafferClearance";
        public const string SieveClearance          = "sieveClearance";
        public const string Guidance                = "guidance";
        public const string ApparentWindSpeed       = "apparentWindSpeed";
        public const string TransportEventType      = "transportEventType";
        public const string HeaderOffset            = "headerOffset";
        public const string BulkFlow                = "bulkFlow";
        public const string SpecificConsumption     = "specificConsumption";
        public const string NetAppliedForce         = "netAppliedForce";
        
        /// <summary>
        /// FuelRate sits apart from the other "vr" entries but follows their scheme; its value
        /// names a per-hour rate, which the member name does not show.
        /// </summary>
        public const string FuelRate = "vrFuelRatePerHour";
    }
}
