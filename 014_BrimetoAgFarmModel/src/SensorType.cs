/*
 * Defines the kinds of sensor reading used across the farm model, each tagged with a
 * human-readable label through DefaultName and, for most members, a DefaultUnits attribute naming
 * the Units member its values are expressed in. The enum holds no logic, and in this file the
 * attributes are the only place where a label and a unit are paired with a member, so a new member
 * should follow the same pattern. Members carry no explicit numbers, so each value is its position
 * in the list counting from zero. Quantities that share a unit point to the same Units member; for
 * example, Speed and WheelSpeed both use m_s.
 */
namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Because no member is given an explicit value, the language numbers them in declaration
    /// order: UNKNOWN is 0, AppliedRate 1, GrainMoisture 2, CrossTrackError 3 and so on. Inserting,
    /// removing or reordering a member shifts the number of every member after it, while appending
    /// at the end leaves existing numbers unchanged. UNKNOWN being 0 also makes it the value of
    /// default(SensorType) and of any unassigned field of this type. Casting an integer outside the
    /// declared range to this type still succeeds and yields a value that matches no member.
    /// </summary>
    public enum SensorType
    {
        /// <summary><see cref="Units.UNKNOWN"/></summary>
        UNKNOWN,
        /// <summary>
        /// AppliedRate gets only a display label and no DefaultUnits attribute, so this enum fixes
        /// no unit for it; the same holds for the other members without that attribute, such as
        /// GpsQuality, HDOP, PDOP, VDOP, NDVI and PositionQuality. By contrast, FireIndex and
        /// GrassCuring state Units.UNKNOWN explicitly instead of leaving the attribute off. The
        /// DefaultName text need not match the member name: Guidance is labelled "Guidance Mode"
        /// and BulkFlow just "Flow", so code that works from the label and code that works from the
        /// member name see different strings.
        /// </summary>
        [DefaultName("Applied Rate")]
        AppliedRate,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Grain Moisture")]
        [DefaultUnits(Units.Per)]
        GrainMoisture,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Cross Track Error")]
        [DefaultUnits(Units.m)]
        CrossTrackError,
        /// <summary>Requires a conversion calculation.</summary>
        [DefaultName("GPS Status")]
        GpsQuality,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Elevation")]
        [DefaultUnits(Units.m)]
        Elevation,
        /// <summary><see cref="Units.m2"/></summary>
        [DefaultName("Area")]
        [DefaultUnits(Units.m2)]
        Area,
        /// <summary><see cref="Units.m_s"/></summary>
        [DefaultName("Speed")]
        [DefaultUnits(Units.m_s)]
        Speed,
        /// <summary><see cref="Units.Kg_s"/></summary>
        [DefaultName("Grain Flow")]
        [DefaultUnits(Units.Kg_s)]
        GrainFlow,
        /// <summary><see cref="Units.Kg"/></summary>
        [DefaultName("Mass")]
        [DefaultUnits(Units.Kg)]
        Mass,
        /// <summary><see cref="Units.Kg_m2"/></summary>
        [DefaultName("Mass Yield")]
        [DefaultUnits(Units.Kg_m2)]
        MassYield,
        /// <summary><see cref="Units.Deg"/></summary>
        [DefaultName("Heading")]
        [DefaultUnits(Units.Deg)]
        Heading,
        /// <summary><see cref="Units.Pa"/></summary>
        [DefaultName("Oil Pressure")]
        [DefaultUnits(Units.Pa)]
        OilPressure,
        /// <summary><see cref="Units.C"/></summary>
        [DefaultName("Water Temperature")]
        [DefaultUnits(Units.C)]
        WaterTemperature,
        /// <summary><see cref="Units.C"/></summary>
        [DefaultName("Transmission Temperature")]
        [DefaultUnits(Units.C)]
        TransmissionTemperature,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Wheel Slip")]
        [DefaultUnits(Units.Per)]
        WheelSlip,
        /// <summary><see cref="Units.L_s"/></summary>
        [DefaultName("Fuel Usage")]
        [DefaultUnits(Units.L_s)]
        FuelUsage,
        /// <summary><see cref="Units.m_s"/></summary>
        [DefaultName("Wheel Speed")]
        [DefaultUnits(Units.m_s)]
        WheelSpeed,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Distance")]
        [DefaultUnits(Units.m)]
        Distance,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Width")]
        [DefaultUnits(Units.m)]
        Width,
        /// <summary>No Conversions required.</summary>
        [DefaultName("HDOP")]
        HDOP,
        /// <summary>No Conversions required.</summary>
        [DefaultName("PDOP")]
        PDOP,
        /// <summary>No Conversions required.</summary>
        [DefaultName("VDOP")]
        VDOP,
        /// <summary>No Conversion Required.</summary>
        [DefaultName("NDVI")]
        NDVI,
        /// <summary><see cref="Units.Seed_m2"/></summary>
        [DefaultName("Seed Rate")]
        [DefaultUnits(Units.Seed_m2)]
        SeedRate,
        /// <summary><see cref="Units.Seed_m2"/></summary>
        [DefaultName("Population")]
        [DefaultUnits(Units.Seed_m2)]
        Population,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Singulation")]
        [DefaultUnits(Units.Per)]
        Singulation,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Skips")]
        [DefaultUnits(Units.Per)]
        Skips,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Doubles")]
        [DefaultUnits(Units.Per)]
        Doubles,
        /// <summary><see cref="Units.s"/></summary>
        [DefaultName("Duration")]
        [DefaultUnits(Units.s)]
        Duration,
        /// <summary>Requires a conversion calculation.</summary>
        [DefaultName("Position Quality")]
        PositionQuality,
        /// <summary>
        /// SpacingVariation, like AppliedRate, has a label but neither a unit attribute nor a
        /// summary, and it is a separate member from SpacingCV further down, which carries the
        /// label "Spacing CV/SRI". Later members show that DefaultUnits is not limited to physical
        /// units: BaleSlices uses Units.count and BaleAvgWorkRate uses Units.count_s. Some members
        /// differ only in what they measure while sharing a unit; DownForce, DownForceMargin and
        /// NetAppliedForce all name Units.Kg.
        /// </summary>
        [DefaultName("Spacing Variation")]
        SpacingVariation,
        /// <summary><see cref="Units.Kg"/></summary>
        [DefaultName("Down Force")]
        [DefaultUnits(Units.Kg)]
        DownForce,
        /// <summary><see cref="Units.Kg"/></summary>
        [DefaultName("Down Force Margin")]
        [DefaultUnits(Units.Kg)]
        DownForceMargin,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Ground Contact")]
        [DefaultUnits(Units.Per)]
        GroundContact,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Row Unit Ride")]
        RowUnitRide,
        /// <summary><see cref="Units.Kg_s"/></summary>
        [DefaultName("Cotton Flow")]
        [DefaultUnits(Units.Kg_s)]
        CottonFlow,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Turnout")]
        [DefaultUnits(Units.Per)]
        Turnout,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Engine Load")]
        [DefaultUnits(Units.Per)]
        EngineLoad,
        /// <summary><see cref="Units.kw"/></summary>
        [DefaultName("Engine Power")]
        [DefaultUnits(Units.kw)]
        EnginePower,
        /// <summary><see cref="Units.L_m2"/></summary>
        [DefaultName("Fuel Economy")]
        [DefaultUnits(Units.L_m2)]
        FuelEconomy,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("PTO Load")]
        [DefaultUnits(Units.Per)]
        PTOLoad,
        /// <summary><see cref="Units.L_hr"/></summary>
        [DefaultName("Fuel Used")]
        [DefaultUnits(Units.L_hr)]
        FuelUsed,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Transmission Load")]
        [DefaultUnits(Units.Per)]
        TransmissionLoad,
        /// <summary><see cref="Units.Pa"/></summary>
        [DefaultName("Base Cutter Pressure")]
        [DefaultUnits(Units.Pa)]
        BaseCutterPressure,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Base Cutter Mode")]
        BaseCutterMode,
        /// <summary><see cref="Units.V"/></summary>
        [DefaultName("Battery Voltage")]
        [DefaultUnits(Units.V)]
        BatteryVoltage,
        /// <summary><see cref="Units.rpm"/></summary>
        [DefaultName("Conveyor RPMs")]
        [DefaultUnits(Units.rpm)]
        ConveyorRPMs,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Coolant Level Low")]
        CoolantLevelLow,
        /// <summary><see cref="Units.C"/></summary>
        [DefaultName("Coolant Temperature")]
        [DefaultUnits(Units.C)]
        CoolantTemperature,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Coolant Temperature OOR")]
        CoolantTemperatureOOR,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Engine Oil Level Low")]
        EngineOilLevelLow,
        /// <summary><see cref="Units.Pa"/></summary>
        [DefaultName("Engine Oil Pressure")]
        [DefaultUnits(Units.Pa)]
        EngineOilPressure,
        /// <summary>No conversions required.</summary>
        [DefaultName("Engine Oil Pressure OOR")]
        EngineOilPressureOOR,
        /// <summary><see cref="Units.rpm"/></summary>
        [DefaultName("Engine RPMs")]
        [DefaultUnits(Units.rpm)]
        EngineRPMs,
        /// <summary><see cref="Units.rpm"/></summary>
        [DefaultName("Fan Speed RPMs")]
        [DefaultUnits(Units.rpm)]
        FanSpeedRPMs,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Hydraulic Oil Level Low")]
        HydraulicOilLevelLow,
        /// <summary><see cref="Units.C"/></summary>
        [DefaultName("Hydraulic Oil Temperature")]
        [DefaultUnits(Units.C)]
        HydraulicOilTemperature,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Hydraulic Oil Temperature OOR")]
        HydraulicOilTemperatureOOR,
        /// <summary><see cref="Units.Pa"/></summary>
        [DefaultName("Chopper Hydraulic Pressure")]
        [DefaultUnits(Units.Pa)]
        ChopperHydraulicPressure,
        /// <summary>No Conversions required.</summary>
        [DefaultName("In Work")]
        InWork,
        /// <summary><see cref="Units.w"/></summary>
        [DefaultName("Power Setting")]
        [DefaultUnits(Units.w)]
        PowerSetting,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Air Filter Status OK")]
        AirFilterStatusOK,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Concave Setting")]
        ConcaveSetting,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Elevator Status")]
        ElevatorStatus,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Fuel Filter Status OK")]
        FuelFilterStatusOK,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Oil Filter Status OK")]
        OilFilterStatusOK,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Sieve 1 Setting")]
        Sieve1Setting,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Sieve 2 Setting")]
        Sieve2Setting,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Software Emergency Stop Code")]
        SoftwareEmergencyStopCode,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Unload Auger Status")]
        UnloadAugerStatus,
        /// <summary><see cref="Units.m2_L"/></summary>
        [DefaultName("Fuel Efficiency")]
        [DefaultUnits(Units.m2_L)]
        FuelEfficiency,
        /// <summary><see cref="Units.m2_hr"/></summary>
        [DefaultName("Productivity")]
        [DefaultUnits(Units.m2_hr)]
        Productivity,
        /// <summary>No Conversion Required.</summary>
        [DefaultName("Idle Reason")]
        IdleReason,
        /// <summary><see cref="Units.s"/></summary>
        [DefaultName("Idle Duration")]
        [DefaultUnits(Units.s)]
        IdleDuration,
        /// <summary>No Conversion Required.</summary>
        [DefaultName("Engaged")]
        Engaged,
        /// <summary><see cref="Units.Kg_m2"/></summary>
        [DefaultName("Display Yield")]
        [DefaultUnits(Units.Kg_m2)]
        DisplayYield,
        /// <summary><see cref="Units.Kg_s"/></summary>
        [DefaultName("Display Capacity")]
        [DefaultUnits(Units.Kg_s)]
        DisplayCapacity,
        /// <summary><see cref="Units.Kg_m2"/></summary>
        [DefaultName("Display Dry Yield")]
        [DefaultUnits(Units.Kg_m2)]
        DisplayDryYield,
        /// <summary><see cref="Units.s"/></summary>
        [DefaultName("Tachometer Hourse")]
        [DefaultUnits(Units.s)]
        TachometerHours,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Concave Clearance")]
        [DefaultUnits(Units.m)]
        ConcaveClearance,
        /// <summary><see cref="Units.rpm"/></summary>
        [DefaultName("Cylinder Speed")]
        [DefaultUnits(Units.rpm)]
        CylinderSpeed,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Grain Bin Avg Moisture")]
        [DefaultUnits(Units.Per)]
        GrainBinAvgMoisture,
        /// <summary><see cref="Units.s"/></summary>
        [DefaultName("Separator Hours")]
        [DefaultUnits(Units.s)]
        SeparatorHours,
        /// <summary><see cref="Units.L_s"/></summary>
        [DefaultName("Grain Flow Volume")]
        [DefaultUnits(Units.L_s)]
        GrainFlowVolume,
        /// <summary><see cref="Units.Hz"/></summary>
        [DefaultName("Elevator Speed")]
        [DefaultUnits(Units.Hz)]
        ElevatorSpeed,
        /// <summary>No conversion required.</summary>
        [DefaultName("Calibration Factor")]
        CalibrationFactor,
        /// <summary><see cref="Units.Deg"/></summary>
        [DefaultName("Pitch Angle")]
        [DefaultUnits(Units.Deg)]
        PitchAngle,
        /// <summary><see cref="Units.Deg"/></summary>
        [DefaultName("Roll Angle")]
        [DefaultUnits(Units.Deg)]
        RollAngle,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Dry Matter")]
        [DefaultUnits(Units.Per)]
        DryMatter,
        /// <summary><see cref="Units.Kg_s"/></summary>
        [DefaultName("Bale Capacity")]
        [DefaultUnits(Units.Kg_s)]
        BaleCapacity,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Bale Count")]
        BaleCount,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Bale Number")]
        BaleNumber,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Slice Thickness")]
        [DefaultUnits(Units.m)]
        BaleSliceThickness,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Number Knives Used")]
        BaleNumberKnivesUsed,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Cut Length")]
        [DefaultUnits(Units.m)]
        BaleCutLength,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Tag Cycle")]
        BaleTagCycle,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Slice Moisture")]
        [DefaultUnits(Units.Per)]
        BaleSliceMoisture,
        /// <summary>No conversion Required.</summary>
        [DefaultName("Average Workrate")]
        [DefaultUnits(Units.count_s)]
        BaleAvgWorkRate,
        /// <summary><see cref="Units.Pa"/></summary>
        [DefaultName("Slice Hydraulic Pressure")]
        [DefaultUnits(Units.Pa)]
        BaleSlicePressure,
        /// <summary>No conversion required.</summary>
        [DefaultName("Slices Per Bale")]
        [DefaultUnits(Units.count)]
        BaleSlices,
        /// <summary><see cref="Units.Kg"/></summary>
        [DefaultName("Bale Weight")]
        [DefaultUnits(Units.Kg)]
        BaleWeight,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Bale Length")]
        [DefaultUnits(Units.m)]
        BaleLength,
        /// <summary><see cref="Units.Kg"/></summary>
        [DefaultName("Bale Dry Weight")]
        [DefaultUnits(Units.Kg)]
        BaleDryWeight,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Bale Moisture")]
        [DefaultUnits(Units.Per)]
        BaleMoisture,
        /// <summary><see cref="Units.Kg_m3"/></summary>
        [DefaultName("Bale Density")]
        [DefaultUnits(Units.Kg_m3)]
        BaleDensity,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Actual Bale Length")]
        [DefaultUnits(Units.m)]
        BaleActualLength,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Target Bale Length")]
        [DefaultUnits(Units.m)]
        BaleTargetLength,
        /// <summary><see cref="Units.L_Kg"/></summary>
        [DefaultName("Target Application Rate")]
        [DefaultUnits(Units.L_Kg)]
        BaleTargetApplicationRate,
        /// <summary><see cref="Units.L_Kg"/></summary>
        [DefaultName("Actual Application Rate")]
        [DefaultUnits(Units.L_Kg)]
        BaleActualApplicationRate,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Chaffer Clearance")]
        [DefaultUnits(Units.m)]
        ChafferClearance,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Sieve Clearance")]
        [DefaultUnits(Units.m)]
        SieveClearance,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Guidance Mode")]
        Guidance,
        /// <summary><see cref="Units.m_s"/></summary>
        [DefaultName("Wind Speed")]
        [DefaultUnits(Units.m_s)]
        WindSpeed,
        /// <summary><see cref="Units.m_s"/></summary>
        [DefaultName("Apparent Wind Speed")]
        [DefaultUnits(Units.m_s)]
        ApparentWindSpeed,
        /// <summary>No Conversions required.</summary>
        [DefaultName("Transport Event Type")]
        TransportEventType,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Header Offset")]
        [DefaultUnits(Units.m)]
        HeaderOffset,
        /// <summary><see cref="Units.Kg_s"/></summary>
        [DefaultName("Flow")]
        [DefaultUnits(Units.Kg_s)]
        BulkFlow,
        /// <summary><see cref="Units.L_Kg"/></summary>
        [DefaultName("Specific Consumption")]
        [DefaultUnits(Units.L_Kg)]
        SpecificConsumption,
        /// <summary><see cref="Units.m_Seed"/></summary>
        [DefaultName("Seed Spacing")]
        [DefaultUnits(Units.m_Seed)]
        SeedSpacing,
        /// <summary><see cref="Units.Kg"/></summary>
        [DefaultName("Net Applied Force")]
        [DefaultUnits(Units.Kg)]
        NetAppliedForce,
        /// <summary>No conversion Required.</summary>
        [DefaultName("Spacing CV/SRI")]
        SpacingCV,
        /// <summary><see cref="Units.Seed_m2"/></summary>
        [DefaultName("Seed Target Rate")]
        [DefaultUnits(Units.Seed_m2)]
        SeedTargetRate,
        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Weather Antenna Height")]
        [DefaultUnits(Units.m)]
        WeatherAntennaHeight,
        /// <summary><see cref="Units.Deg"/></summary>
        [DefaultName("Wind Direction")]
        [DefaultUnits(Units.Deg)]
        WindDirection,
        /// <summary><see cref="Units.Deg"/></summary>
        [DefaultName("WindDirectionApparent")]
        [DefaultUnits(Units.Deg)]
        WindDirectionApparent,
        /// <summary><see cref="Units.Pa"/></summary>
        [DefaultName("Air Pressure at Sea Level")]
        [DefaultUnits(Units.Pa)]
        AirPressureQnh,
        /// <summary><see cref="Units.Pa"/></summary>
        [DefaultName("Air Pressure at Field Level")]
        [DefaultUnits(Units.Pa)]
        AirPressureQfe,
        /// <summary><see cref="Units.C"/></summary>
        [DefaultName("Ambient Temperature")]
        [DefaultUnits(Units.C)]
        AmbientTemperature,
        /// <summary><see cref="Units.C"/></summary>
        [DefaultName("Delta T")]
        [DefaultUnits(Units.C)]
        DeltaT,
        /// <summary><see cref="Units.Per"/></summary>
        [DefaultName("Air Humidity")]
        [DefaultUnits(Units.Per)]
        AirHumidity,
        /// <summary><see cref="Units.Deg"/></summary>
        [DefaultName("Yaw Angle")]
        [DefaultUnits(Units.Deg)]
        YawAngle,
        /// <summary>No conversion required.</summary>
        [DefaultName("Fire Index")]
        [DefaultUnits(Units.UNKNOWN)]
        FireIndex,
        /// <summary>No conversion requried.</summary>
        [DefaultName("Grass Curing")]
        [DefaultUnits(Units.UNKNOWN)]
        GrassCuring,

        /// <summary><see cref="Units.Kg_m3"/></summary>
        [DefaultName("Density")]
        [DefaultUnits(Units.Kg_m3)]
        Density,

        /// <summary><see cref="Units.m"/></summary>
        [DefaultName("Height")]
        [DefaultUnits(Units.m)]
        Height,

        /// <summary>Signal attenuation.</summary>
        [DefaultName("Attenuation")]
        Attenuation,

        /// <summary>Target rate of an applied product.</summary>
        [DefaultName("Target Rate")]
        ProductTargetRate,

        /// <summary>Total quantity of product applied.</summary>
        [DefaultName("Total Quantity Applied")]
        [DefaultUnits(Units.Kg)]
        TotalQuantityApplied,

        /// <summary>Bale total in imperial units.</summary>
        [DefaultName("Bale Total Imperial")]
        BaleTotalImperial,

        /// <summary>Product applied.</summary>
        [DefaultName("Product Applied")]
        ProductApplied,

        /// <summary>Seed variety applied.</summary>
        [DefaultName("Variety Applied")]
        VarietyApplied,

        /// <summary>Fertilizer applied.</summary>
        [DefaultName("Fertilizer")]
        Fertilizer,

        /// <summary>Chemical applied.</summary>
        [DefaultName("Chemical")]
        Chemical,

        /// <summary>Seed applied.</summary>
        [DefaultName("Seed")]
        Seed,

        /// <summary>Volumetric flow of a liquid product.</summary>
        [DefaultName("Liquid Flow")]
        [DefaultUnits(Units.L_s)]
        LiquidFlow,
    }
}
