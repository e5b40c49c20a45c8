namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// ISO 11783-11 data dictionary identifiers (DDI) used by the device tables.
    /// </summary>
    internal enum IsoDataDictionaryIdentifier : ushort
    {
        /// <summary>Data Dictionary Version</summary>
        DataDictionaryVersion = 0,
        /// <summary>Setpoint Volume Per Area Application Rate as [mm³/m²]</summary>
        SetpointVolumePerAreaApplicationRate = 1,
        /// <summary>Actual Volume Per Area Application Rate as [mm³/m²]</summary>
        ActualVolumePerAreaApplicationRate = 2,
        /// <summary>Default Volume Per Area Application Rate as [mm³/m²]</summary>
        DefaultVolumePerAreaApplicationRate = 3,
        /// <summary>Minimum Volume Per Area Application Rate as [mm³/m²]</summary>
        MinimumVolumePerAreaApplicationRate = 4,
        /// <summary>Maximum Volume Per Area Application Rate as [mm³/m²]</summary>
        MaximumVolumePerAreaApplicationRate = 5,
        /// <summary>Setpoint Mass Per Area Application Rate</summary>
        SetpointMassPerAreaApplicationRate = 6,
        /// <summary>Actual Mass Per Area Application Rate</summary>
        ActualMassPerAreaApplicationRate = 7,
        /// <summary>Default Mass Per Area Application Rate</summary>
        DefaultMassPerAreaApplicationRate = 8,
        /// <summary>Minimum Mass Per Area Application Rate</summary>
        MinimumMassPerAreaApplicationRate = 9,
        /// <summary>Maximum Mass Per Area Application Rate</summary>
        MaximumMassPerAreaApplicationRate = 10,
        /// <summary>Setpoint Count Per Area Application Rate</summary>
        SetpointCountPerAreaApplicationRate = 11,
        /// <summary>Actual Count Per Area Application Rate</summary>
        ActualCountPerAreaApplicationRate = 12,
        /// <summary>Default Count Per Area Application Rate</summary>
        DefaultCountPerAreaApplicationRate = 13,
        /// <summary>Minimum Count Per Area Application Rate</summary>
        MinimumCountPerAreaApplicationRate = 14,
        /// <summary>Maximum Count Per Area Application Rate</summary>
        MaximumCountPerAreaApplicationRate = 15,
        /// <summary>Setpoint Spacing Application Rate</summary>
        SetpointSpacingApplicationRate = 16,
        /// <summary>Actual Spacing Application Rate</summary>
        ActualSpacingApplicationRate = 17,
        /// <summary>Default Spacing Application Rate</summary>
        DefaultSpacingApplicationRate = 18,
        /// <summary>Minimum Spacing Application Rate</summary>
        MinimumSpacingApplicationRate = 19,
        /// <summary>Maximum Spacing Application Rate</summary>
        MaximumSpacingApplicationRate = 20,
        /// <summary>Setpoint Volume Per Volume Application Rate</summary>
        SetpointVolumePerVolumeApplicationRate = 21,
        /// <summary>Actual Volume Per Volume Application Rate</summary>
        ActualVolumePerVolumeApplicationRate = 22,
        /// <summary>Default Volume Per Volume Application Rate</summary>
        DefaultVolumePerVolumeApplicationRate = 23,
        /// <summary>Minimum Volume Per Volume Application Rate</summary>
        MinimumVolumePerVolumeApplicationRate = 24,
        /// <summary>Maximum Volume Per Volume Application Rate</summary>
        MaximumVolumePerVolumeApplicationRate = 25,
        /// <summary>Setpoint Mass Per Mass Application Rate</summary>
        SetpointMassPerMassApplicationRate = 26,
        /// <summary>Actual Mass Per Mass Application Rate</summary>
        ActualMassPerMassApplicationRate = 27,
        /// <summary>Default Mass Per Mass Application Rate</summary>
        DefaultMassPerMassApplicationRate = 28,
        /// <summary>Minimum Mass Per Mass Application Rate</summary>
        MinimumMassPerMassApplicationRate = 29,
        /// <summary>MaximumMass Per Mass Application Rate</summary>
        MaximumMassPerMassApplicationRate = 30,
        /// <summary>Setpoint Volume Per Mass Application Rate</summary>
        SetpointVolumePerMassApplicationRate = 31,
        /// <summary>Actual Volume Per Mass Application Rate</summary>
        ActualVolumePerMassApplicationRate = 32,
        /// <summary>Default Volume Per Mass Application Rate</summary>
        DefaultVolumePerMassApplicationRate = 33,
        /// <summary>Minimum Volume Per Mass Application Rate</summary>
        MinimumVolumePerMassApplicationRate = 34,
        /// <summary>Maximum Volume Per Mass Application Rate</summary>
        MaximumVolumePerMassApplicationRate = 35,
        /// <summary>Setpoint Volume Per Time Application Rate</summary>
        SetpointVolumePerTimeApplicationRate = 36,
        /// <summary>Actual Volume Per Time Application Rate</summary>
        ActualVolumePerTimeApplicationRate = 37,
        /// <summary>Default Volume Per Time Application Rate</summary>
        DefaultVolumePerTimeApplicationRate = 38,
        /// <summary>Minimum Volume Per Time Application Rate</summary>
        MinimumVolumePerTimeApplicationRate = 39,
        /// <summary>Maximum Volume Per Time Application Rate</summary>
        MaximumVolumePerTimeApplicationRate = 40,
        /// <summary>Setpoint Mass Per Time Application Rate</summary>
        SetpointMassPerTimeApplicationRate = 41,
        /// <summary>Actual Mass Per Time Application Rate</summary>
        ActualMassPerTimeApplicationRate = 42,
        /// <summary>Default Mass Per Time Application Rate</summary>
        DefaultMassPerTimeApplicationRate = 43,
        /// <summary>Minimum Mass Per Time Application Rate</summary>
        MinimumMassPerTimeApplicationRate = 44,
        /// <summary>Maximum Mass Per Time Application Rate</summary>
        MaximumMassPerTimeApplicationRate = 45,
        /// <summary>Setpoint Count Per Time Application Rate</summary>
        SetpointCountPerTimeApplicationRate = 46,
        /// <summary>Actual Count Per Time Application Rate</summary>
        ActualCountPerTimeApplicationRate = 47,
        /// <summary>Default Count Per Time Application Rate</summary>
        DefaultCountPerTimeApplicationRate = 48,
        /// <summary>Minimum Count Per Time Application Rate</summary>
        MinimumCountPerTimeApplicationRate = 49,
        /// <summary>Maximum Count Per Time Application Rate</summary>
        MaximumCountPerTimeApplicationRate = 50,
        /// <summary>Setpoint Tillage Depth</summary>
        SetpointTillageDepth = 51,
        /// <summary>Actual Tillage Depth</summary>
        ActualTillageDepth = 52,
        /// <summary>Default Tillage Depth</summary>
        DefaultTillageDepth = 53,
        /// <summary>Minimum Tillage Depth</summary>
        MinimumTillageDepth = 54,
        /// <summary>Maximum Tillage Depth</summary>
        MaximumTillageDepth = 55,
        /// <summary>Setpoint Seeding Depth</summary>
        SetpointSeedingDepth = 56,
        /// <summary>Actual Seeding Depth</summary>
        ActualSeedingDepth = 57,
        /// <summary>Default Seeding Depth</summary>
        DefaultSeedingDepth = 58,
        /// <summary>Minimum Seeding Depth</summary>
        MinimumSeedingDepth = 59,
        /// <summary>Maximum Seeding Depth</summary>
        MaximumSeedingDepth = 60,
        /// <summary>Setpoint Working Height</summary>
        SetpointWorkingHeight = 61,
        /// <summary>Actual Working Height</summary>
        ActualWorkingHeight = 62,
        /// <summary>Default Working Height</summary>
        DefaultWorkingHeight = 63,
        /// <summary>Minimum Working Height</summary>
        MinimumWorkingHeight = 64,
        /// <summary>Maximum Working Height</summary>
        MaximumWorkingHeight = 65,
        /// <summary>Setpoint Working Width</summary>
        SetpointWorkingWidth = 66,
        /// <summary>Actual Working Width</summary>
        ActualWorkingWidth = 67,
        /// <summary>Default Working Width</summary>
        DefaultWorkingWidth = 68,
        /// <summary>Minimum Working Width</summary>
        MinimumWorkingWidth = 69,
        /// <summary>Maximum Working Width</summary>
        MaximumWorkingWidth = 70,
        /// <summary>Setpoint Volume Content</summary>
        SetpointVolumeContent = 71,
        /// <summary>Actual Volume Content</summary>
        ActualVolumeContent = 72,
        /// <summary>Maximum Volume Content</summary>
        MaximumVolumeContent = 73,
        /// <summary>Setpoint Mass Content</summary>
        SetpointMassContent = 74,
        /// <summary>Actual Mass Content</summary>
        ActualMassContent = 75,
        /// <summary>Maximum Mass Content</summary>
        MaximumMassContent = 76,
        /// <summary>Setpoint Count Content</summary>
        SetpointCountContent = 77,
        /// <summary>Actual Count Content</summary>
        ActualCountContent = 78,
        /// <summary>Maximum Count Content</summary>
        MaximumCountContent = 79,
        /// <summary>Application Total Volume as [L]</summary>
        ApplicationTotalVolume = 80,
        /// <summary>Application Total Mass in [kg]</summary>
        ApplicationTotalMass = 81,
        /// <summary>Application Total Count</summary>
        ApplicationTotalCount = 82,
        /// <summary>Volume Per Area Yield</summary>
        VolumePerAreaYield = 83,
        /// <summary>Mass Per Area Yield</summary>
        MassPerAreaYield = 84,
        /// <summary>Count Per Area Yield</summary>
        CountPerAreaYield = 85,
        /// <summary>Volume Per Time Yield</summary>
        VolumePerTimeYield = 86,
        /// <summary>Mass Per Time Yield</summary>
        MassPerTimeYield = 87,
        /// <summary>Count Per Time Yield</summary>
        CountPerTimeYield = 88,
        /// <summary>Yield Total Volume</summary>
        YieldTotalVolume = 89,
        /// <summary>Yield Total Mass</summary>
        YieldTotalMass = 90,
        /// <summary>Yield Total Count</summary>
        YieldTotalCount = 91,
        /// <summary>Volume Per Area Crop Loss</summary>
        VolumePerAreaCropLoss = 92,
        /// <summary>Mass Per Area Crop Loss</summary>
        MassPerAreaCropLoss = 93,
        /// <summary>Count Per Area Crop Loss</summary>
        CountPerAreaCropLoss = 94,
        /// <summary>Volume Per Time Crop Loss</summary>
        VolumePerTimeCropLoss = 95,
        /// <summary>Mass Per Time Crop Loss</summary>
        MassPerTimeCropLoss = 96,
        /// <summary>Count Per Time Crop Loss</summary>
        CountPerTimeCropLoss = 97,
        /// <summary>Percentage Crop Loss</summary>
        PercentageCropLoss = 98,
        /// <summary>Crop Moisture</summary>
        CropMoisture = 99,
        /// <summary>Crop Contamination</summary>
        CropContamination = 100,
        /// <summary>Setpoint Bale Width</summary>
        SetpointBaleWidth = 101,
        /// <summary>Actual Bale Width</summary>
        ActualBaleWidth = 102,
        /// <summary>Default Bale Width</summary>
        DefaultBaleWidth = 103,
        /// <summary>Minimum Bale Width</summary>
        MinimumBaleWidth = 104,
        /// <summary>Maximum Bale Width</summary>
        MaximumBaleWidth = 105,
        /// <summary>Setpoint Bale Height</summary>
        SetpointBaleHeight = 106,
        /// <summary>ActualBaleHeight</summary>
        ActualBaleHeight = 107,
        /// <summary>Default Bale Height</summary>
        DefaultBaleHeight = 108,
        /// <summary>Minimum Bale Height</summary>
        MinimumBaleHeight = 109,
        /// <summary>Maximum Bale Height</summary>
        MaximumBaleHeight = 110,
        /// <summary>Setpoint Bale Size</summary>
        SetpointBaleSize = 111,
        /// <summary>Actual Bale Size</summary>
        ActualBaleSize = 112,
        /// <summary>Default Bale Size</summary>
        DefaultBaleSize = 113,
        /// <summary>Minimum Bale Size</summary>
        MinimumBaleSize = 114,
        /// <summary>Maximum Bale Size</summary>
        MaximumBaleSize = 115,
        /// <summary>Total Area</summary>
        TotalArea = 116,
        /// <summary>Effective Total Distance</summary>
        EffectiveTotalDistance = 117,
        /// <summary>Ineffective Total Distance</summary>
        IneffectiveTotalDistance = 118,
        /// <summary>Effective Total Time</summary>
        EffectiveTotalTime = 119,
        /// <summary>Ineffective Total Time</summary>
        IneffectiveTotalTime = 120,
        /// <summary>Product Density Mass Per Volume</summary>
        ProductDensityMassPerVolume = 121,
        /// <summary>Product Density Mass PerCount</summary>
        ProductDensityMassPerCount = 122,
        /// <summary>Product Density Volume Per Count</summary>
        ProductDensityVolumePerCount = 123,
        /// <summary>Auxiliary Valve Scaling Extend</summary>
        AuxiliaryValveScalingExtend = 124,
        /// <summary>Auxiliary Valve Scaling Retract</summary>
        AuxiliaryValveScalingRetract = 125,
        /// <summary>Auxiliary Valve Ramp Extend Up</summary>
        AuxiliaryValveRampExtendUp = 126,
        /// <summary>Auxiliary Valve Ramp Extend Down</summary>
        AuxiliaryValveRampExtendDown = 127,
        /// <summary>Auxiliary Valve Ramp Retract Up</summary>
        AuxiliaryValveRampRetractUp = 128,
        /// <summary>Auxiliary Valve Ramp Retract Down</summary>
        AuxiliaryValveRampRetractDown = 129,
        /// <summary>Auxiliary Valve Float Threshold</summary>
        AuxiliaryValveFloatThreshold = 130,
        /// <summary>Auxiliary Valve Progressivity Extend</summary>
        AuxiliaryValveProgressivityExtend = 131,
        /// <summary>Auxiliary Valve Progressivity Retract</summary>
        AuxiliaryValveProgressivityRetract = 132,
        /// <summary>Auxiliary Valve Invert Ports</summary>
        AuxiliaryValveInvertPorts = 133,
        /// <summary>Device Element Offset X</summary>
        DeviceElementOffsetX = 134,
        /// <summary>Device Element Offset Y</summary>
        DeviceElementOffsetY = 135,
        /// <summary>Device Element Offset Z</summary>
        DeviceElementOffsetZ = 136,
        /// <summary>Device Volume Capacity</summary>
        DeviceVolumeCapacity = 137,
        /// <summary>Device Mass Capacity</summary>
        DeviceMassCapacity = 138,
        /// <summary>Device Count Capacity</summary>
        DeviceCountCapacity = 139,
        /// <summary>Setpoint Percentage Application Rate</summary>
        PercentageApplicationRateSetpoint = 140,
        /// <summary>Actual Work State</summary>
        ActualWorkState = 141,
        /// <summary>Physical Setpoint Time Latency</summary>
        PhysicalSetpointTimeLatency = 142,
        /// <summary>Physical Actual Value Time Latency</summary>
        PhysicalActualValueTimeLatency = 143,
        /// <summary>Yaw Angle</summary>
        YawAngle = 144,
        /// <summary>Roll Angle</summary>
        RollAngle = 145,
        /// <summary>Pitch Angle</summary>
        PitchAngle = 146,
        /// <summary>Log Count</summary>
        LogCount = 147,
        /// <summary>Total Fuel Consumption</summary>
        TotalFuelConsumption = 148,
        /// <summary>Instantaneous Fuel Consumption per Time</summary>
        InstantaneousFuelConsumptionPerTime = 149,
        /// <summary>Instantaneous Fuel Consumption per Area</summary>
        InstantaneousFuelConsumptionPerArea = 150,
        /// <summary>Instantaneous Area Per Time Capacity</summary>
        InstantaneousAreaPerTimeCapacity = 151,
        /// <summary>Actual Normalized Difference Vegetative Index (NDVI)</summary>
        ActualNdvi = 153,
        /// <summary>Physical Object Length</summary>
        PhysicalObjectLength = 154,
        /// <summary>Physical Object Width</summary>
        PhysicalObjectWidth = 155,
        /// <summary>Physical Object Height</summary>
        PhysicalObjectHeight = 156,
        /// <summary>Connector Type</summary>
        ConnectorType = 157,
        /// <summary>Prescription Control State</summary>
        PrescriptionControlState = 158,
        /// <summary>Number of Sub-Units per Section</summary>
        NumberOfSubUnits = 159,
        /// <summary>Section Control State</summary>
        SectionControlState = 160,
        /// <summary>Actual Condensed Work State (1-16)</summary>
        ActualCondensedWorkState1To16 = 161,
        /// <summary>Actual Condensed Work State (17-32)</summary>
        ActualCondensedWorkState17To32 = 162,
        /// <summary>Actual Condensed Work State (33-48)</summary>
        ActualCondensedWorkState33To48 = 163,
        /// <summary>Actual Condensed Work State (49-64)</summary>
        ActualCondensedWorkState49To64 = 164,
        /// <summary>Actual Condensed Work State (65-80)</summary>
        ActualCondensedWorkState65To80 = 165,
        /// <summary>Actual Condensed Work State (81-96)</summary>
        ActualCondensedWorkState81To96 = 166,
        /// <summary>Actual Condensed Work State (97-112)</summary>
        ActualCondensedWorkState97To112 = 167,
        /// <summary>Actual Condensed Work State (113-128)</summary>
        ActualCondensedWorkState113To128 = 168,
        /// <summary>Actual Condensed Work State (129-144)</summary>
        ActualCondensedWorkState129To144 = 169,
        /// <summary>Actual Condensed Work State (145-160)</summary>
        ActualCondensedWorkState145To160 = 170,
        /// <summary>Actual Condensed Work State (161-176)</summary>
        ActualCondensedWorkState161To176 = 171,
        /// <summary>Actual Condensed Work State (177-192)</summary>
        ActualCondensedWorkState177To192 = 172,
        /// <summary>Actual Condensed Work State (193-208)</summary>
        ActualCondensedWorkState193To208 = 173,
        /// <summary>Actual Condensed Work State (209-224)</summary>
        ActualCondensedWorkState209To224 = 174,
        /// <summary>Actual Condensed Work State (225-240)</summary>
        ActualCondensedWorkState225To240 = 175,
        /// <summary>Actual Condensed Work State (241-256)</summary>
        ActualCondensedWorkState241To256 = 176,
        /// <summary>Actual length of cut</summary>
        ActualLengthOfCut = 177,
        /// <summary>Element Type Instance</summary>
        ElementTypeInstance = 178,
        /// <summary>Actual Cultural Practice</summary>
        ActualCulturalPractice = 179,
        /// <summary>Device Reference Point (DRP) to Ground distance</summary>
        DeviceReferencePointDrp = 180,
        /// <summary>Dry Mass Per Area Yield</summary>
        DryMassPerAreaYield = 181,
        /// <summary>Dry Mass Per Time Yield</summary>
        DryMassPerTimeYield = 182,
        /// <summary>Yield Total Dry Mass</summary>
        YieldTotalDryMass = 183,
        /// <summary>Reference Moisture For Dry Mass</summary>
        ReferenceMoistureForDryMass = 184,
        /// <summary>Seed Cotton Mass Per Area Yield</summary>
        SeedCottonMassPerAreaYield = 185,
        /// <summary>Lint Cotton Mass Per Area Yield</summary>
        LintCottonMassPerAreaYield = 186,
        /// <summary>Seed Cotton Mass Per Time Yield</summary>
        SeedCottonMassPerTimeYield = 187,
        /// <summary>Lint Cotton Mass Per Time Yield</summary>
        LintCottonMassPerTimeYield = 188,
        /// <summary>Yield Total Seed Cotton Mass</summary>
        YieldTotalSeedCottonMass = 189,
        /// <summary>Yield Total Lint Cotton Mass</summary>
        YieldTotalLintCottonMass = 190,
        /// <summary>Lint Turnout Percentage</summary>
        LintTurnoutPercentage = 191,
        /// <summary>Ambient temperature</summary>
        AmbientTemperature = 192,
        /// <summary>Setpoint Product Pressure</summary>
        SetpointProductPressure = 193,
        /// <summary>Actual Product Pressure</summary>
        ActualProductPressure = 194,
        /// <summary>Minimum Product Pressure</summary>
        MinimumProductPressure = 195,
        /// <summary>Maximum Product Pressure</summary>
        MaximumProductPressure = 196,
        /// <summary>Setpoint Pump Output Pressure</summary>
        SetpointPumpOutputPressure = 197,
        /// <summary>Actual Pump Output Pressure</summary>
        ActualPumpOutputPressure = 198,
        /// <summary>Minimum Pump Output Pressure</summary>
        MinimumPumpOutputPressure = 199,
        /// <summary>Maximum Pump Output Pressure</summary>
        MaximumPumpOutputPressure = 200,
        /// <summary>Setpoint Tank Agitation Pressure</summary>
        SetpointTankAgitationPressure = 201,
        /// <summary>Actual Tank Agitation Pressure</summary>
        ActualTankAgitationPressure = 202,
        /// <summary>Minimum Tank Agitation Pressure</summary>
        MinimumTankAgitationPressure = 203,
        /// <summary>Maximum Tank Agitation Pressure</summary>
        MaximumTankAgitationPressure = 204,
        /// <summary>SC Turn On Time</summary>
        SectionControlTurnOnTime = 205,
        /// <summary>SC Turn Off Time</summary>
        SectionControlTurnOffTime = 206,
        /// <summary>Wind speed</summary>
        WindSpeed = 207,
        /// <summary>Wind direction</summary>
        WindDirection = 208,
        /// <summary>Relative Humidity</summary>
        AirHumidity = 209,
        /// <summary>Sky conditions</summary>
        SkyConditions = 210,
        /// <summary>Last Bale Flakes per Bale</summary>
        LastBaleFlakesPerBale = 211,
        /// <summary>Last Bale Average Moisture</summary>
        LastBaleAverageMoisture = 212,
        /// <summary>Last Bale Average Strokes per Flake</summary>
        LastBaleAverageStrokesPerFlake = 213,
        /// <summary>Lifetime Bale Count</summary>
        LifetimeBaleCount = 214,
        /// <summary>Lifetime Working Hours</summary>
        LifetimeWorkingHours = 215,
        /// <summary>Actual Bale Hydraulic Pressure</summary>
        ActualBaleHydraulicPressure = 216,
        /// <summary>Last Bale Average Hydraulic Pressure</summary>
        LastBaleAverageHydraulicPressure = 217,
        /// <summary>Setpoint Bale Compression Plunger Load</summary>
        SetpointBaleCompressionPlungerLoad = 218,
        /// <summary>Actual Bale Compression Plunger Load</summary>
        ActualBaleCompressionPlungerLoad = 219,
        /// <summary>Last Bale Average Bale Compression Plunger Load</summary>
        LastBaleAverageBaleCompressionPlungerLoad = 220,
        /// <summary>Last Bale Applied Preservative</summary>
        LastBaleAppliedPreservative = 221,
        /// <summary>Last Bale Tag Number</summary>
        LastBaleTagNumber = 222,
        /// <summary>Last Bale Mass</summary>
        LastBaleMass = 223,
        /// <summary>Delta T</summary>
        DeltaT = 224,
        /// <summary>Setpoint Working Length</summary>
        SetpointWorkingLength = 225,
        /// <summary>Actual Working Length</summary>
        ActualWorkingLength = 226,
        /// <summary>Minimum Working Length</summary>
        MinimumWorkingLength = 227,
        /// <summary>Maximum Working Length</summary>
        MaximumWorkingLength = 228,
        /// <summary>Actual Net Weight</summary>
        ActualNetWeight = 229,
        /// <summary>Net Weight State</summary>
        NetWeightState = 230,
        /// <summary>Setpoint Net Weight</summary>
        SetpointNetWeight = 231,
        /// <summary>Actual Gross Weight</summary>
        ActualGrossWeight = 232,
        /// <summary>Gross Weight State</summary>
        GrossWeightState = 233,
        /// <summary>Minimum Gross Weight</summary>
        MinimumGrossWeight = 234,
        /// <summary>Maximum Gross Weight</summary>
        MaximumGrossWeight = 235,
        /// <summary>Thresher Engagement Total Time</summary>
        ThresherEngagementTotalTime = 236,
        /// <summary>Actual Header Working Height Status</summary>
        ActualHeaderWorkingHeightStatus = 237,
        /// <summary>Actual Header Rotational Speed Status</summary>
        ActualHeaderRotationalSpeedStatus = 238,
        /// <summary>Yield Hold Status</summary>
        YieldHoldStatus = 239,
        /// <summary>Actual (Un)Loading System Status</summary>
        ActualUnLoadingSystemStatus = 240,
        /// <summary>Crop Temperature</summary>
        CropTemperature = 241,
        /// <summary>Setpoint Sieve Clearance</summary>
        SetpointSieveClearance = 242,
        /// <summary>Actual Sieve Clearance</summary>
        ActualSieveClearance = 243,
        /// <summary>Minimum Sieve Clearance</summary>
        MinimumSieveClearance = 244,
        /// <summary>Maximum Sieve Clearance</summary>
        MaximumSieveClearance = 245,
        /// <summary>Setpoint Chaffer Clearance</summary>
        SetpointChafferClearance = 246,
        /// <summary>Actual Chaffer Clearance</summary>
        ActualChafferClearance = 247,
        /// <summary>Minimum Chaffer Clearance</summary>
        MinimumChafferClearance = 248,
        /// <summary>Maximum Chaffer Clearance</summary>
        MaximumChafferClearance = 249,
        /// <summary>Setpoint Concave Clearance</summary>
        SetpointConcaveClearance = 250,
        /// <summary>Actual Concave Clearance</summary>
        ActualConcaveClearance = 251,
        /// <summary>Minimum Concave Clearance</summary>
        MinimumConcaveClearance = 252,
        /// <summary>Maximum Concave Clearance</summary>
        MaximumConcaveClearance = 253,
        /// <summary>Setpoint Separation Fan Rotational Speed</summary>
        SetpointSeparationFanRotationalSpeed = 254,
        /// <summary>Actual Separation Fan Rotational Speed</summary>
        ActualSeparationFanRotationalSpeed = 255,
        /// <summary>Minimum Separation Fan Rotational Speed</summary>
        MinimumSeparationFanRotationalSpeed = 256,
        /// <summary>Maximum Separation Fan Rotational Speed</summary>
        MaximumSeparationFanRotationalSpeed = 257,
        /// <summary>Hydraulic Oil Temperature</summary>
        HydraulicOilTemperature = 258,
        /// <summary>Yield Lag Ignore Time</summary>
        YieldLagIgnoreTime = 259,
        /// <summary>Yield Lead Ignore Time</summary>
        YieldLeadIgnoreTime = 260,
        /// <summary>Average Yield Mass Per Time</summary>
        AverageYieldMassPerTime = 261,
        /// <summary>Average Crop Moisture</summary>
        AverageCropMoisture = 262,
        /// <summary>Average Yield Mass Per Area</summary>
        AverageYieldMassPerArea = 263,
        /// <summary>Connector Pivot X-Offset</summary>
        ConnectorPivotXOffset = 264,
        /// <summary>Remaining Area</summary>
        RemainingArea = 265,
        /// <summary>Lifetime Application Total Mass</summary>
        LifetimeApplicationTotalMass = 266,
        /// <summary>Lifetime Application Total Count</summary>
        LifetimeApplicationTotalCount = 267,
        /// <summary>Lifetime Yield Total Volume</summary>
        LifetimeYieldTotalVolume = 268,
        /// <summary>Lifetime Yield Total Mass</summary>
        LifetimeYieldTotalMass = 269,
        /// <summary>Lifetime Yield Total Count</summary>
        LifetimeYieldTotalCount = 270,
        /// <summary>Lifetime Total Area</summary>
        LifetimeTotalArea = 271,
        /// <summary>Lifetime Ineffective Total Distance</summary>
        LifetimeIneffectiveTotalDistance = 273,
        /// <summary>Lifetime Effective Total Time</summary>
        LifetimeEffectiveTotalTime = 274,
        /// <summary>Lifetime Ineffective Total Time</summary>
        LifetimeIneffectiveTotalTime = 275,
        /// <summary>Lifetime Fuel Consumption</summary>
        LifetimeFuelConsumption = 276,
        /// <summary>Lifetime Average Fuel Consumption per Time</summary>
        LifetimeAverageFuelConsumptionPerTime = 277,
        /// <summary>Lifetime Average Fuel Consumption per Area</summary>
        LifetimeAverageFuelConsumptionPerArea = 278,
        /// <summary>Lifetime Yield Total Dry Mass</summary>
        LifetimeYieldTotalDryMass = 279,
        /// <summary>Lifetime Yield Total Seed Cotton Mass</summary>
        LifetimeYieldTotalSeedCottonMass = 280,
        /// <summary>Lifetime Yield Total Lint Cotton Mass</summary>
        LifetimeYieldTotalLintCottonMass = 281,
        /// <summary>Lifetime Threshing Engagement Total Time</summary>
        LifetimeThreshingEngagementTotalTime = 282,
        /// <summary>Precut Total Count</summary>
        PrecutTotalCount = 283,
        /// <summary>Uncut Total Count</summary>
        UncutTotalCount = 284,
        /// <summary>Lifetime Precut Total Count</summary>
        LifetimePrecutTotalCount = 285,
        /// <summary>Lifetime Uncut Total Count</summary>
        LifetimeUncutTotalCount = 286,
        /// <summary>Setpoint Work State</summary>
        SetpointWorkState = 289,
        /// <summary>Setpoint Condensed Work State (1-16)</summary>
        SetpointCondensedWorkState1To16 = 290,
        /// <summary>Setpoint Condensed Work State (17-32)</summary>
        SetpointCondensedWorkState17To32 = 291,
        /// <summary>Setpoint Condensed Work State (33-48)</summary>
        SetpointCondensedWorkState33To48 = 292,
        /// <summary>Setpoint Condensed Work State (49-64)</summary>
        SetpointCondensedWorkState49To64 = 293,
        /// <summary>Setpoint Condensed Work State (65-80)</summary>
        SetpointCondensedWorkState65To80 = 294,
        /// <summary>Setpoint Condensed Work State (81-96)</summary>
        SetpointCondensedWorkState81To96 = 295,
        /// <summary>Setpoint Condensed Work State (97-112)</summary>
        SetpointCondensedWorkState97To112 = 296,
        /// <summary>Setpoint Condensed Work State (113-128)</summary>
        SetpointCondensedWorkState113To128 = 297,
        /// <summary>Setpoint Condensed Work State (129-144)</summary>
        SetpointCondensedWorkState129To144 = 298,
        /// <summary>Setpoint Condensed Work State (145-160)</summary>
        SetpointCondensedWorkState145To160 = 299,
        /// <summary>Setpoint Condensed Work State (161-176)</summary>
        SetpointCondensedWorkState161To176 = 300,
        /// <summary>Setpoint Condensed Work State (177-192)</summary>
        SetpointCondensedWorkState177To192 = 301,
        /// <summary>Setpoint Condensed Work State (193-208)</summary>
        SetpointCondensedWorkState193To208 = 302,
        /// <summary>Setpoint Condensed Work State (209-224)</summary>
        SetpointCondensedWorkState209To224 = 303,
        /// <summary>Setpoint Condensed Work State (225-240)</summary>
        SetpointCondensedWorkState225To240 = 304,
        /// <summary>Setpoint Condensed Work State (241-256)</summary>
        SetpointCondensedWorkState241To256 = 305,
        /// <summary>True Rotation Point  X-Offset</summary>
        TrueRotationPointXOffset = 306,
        /// <summary>True Rotation Point Y-Offset</summary>
        TrueRotationPointYOffset = 307,
        /// <summary>Actual Percentage Application Rate</summary>
        ActualPercentageApplicationRate = 308,
        /// <summary>Minimum Percentage Application Rate</summary>
        MinimumPercentageApplicationRate = 309,
        /// <summary>Maximum Percentage Application Rate</summary>
        MaximumPercentageApplicationRate = 310,
        /// <summary>Relative Yield Potential</summary>
        RelativeYieldPotential = 311,
        /// <summary>Minimum Relative Yield Potential</summary>
        MinimumRelativeYieldPotential = 312,
        /// <summary>Maximum Relative Yield Potential</summary>
        MaximumRelativeYieldPotential = 313,
        /// <summary>Actual Percentage Crop Dry Matter</summary>
        ActualPercentageCropDryMatter = 314,
        /// <summary>Average Percentage Crop Dry Matter</summary>
        AveragePercentageCropDryMatter = 315,
        /// <summary>Effective Total Fuel Consumption</summary>
        EffectiveTotalFuelConsumption = 316,
        /// <summary>Ineffective Total Fuel Consumption</summary>
        IneffectiveTotalFuelConsumption = 317,
        /// <summary>Effective Total Diesel Exhaust Fluid Consumption</summary>
        EffectiveTotalDieselExhaustFluidConsumption = 318,
        /// <summary>Ineffective Total Diesel Exhaust Fluid Consumption</summary>
        IneffectiveTotalDieselExhaustFluidConsumption = 319,
        /// <summary>Last loaded Weight</summary>
        LastLoadedWeight = 320,
        /// <summary>Last unloaded Weight</summary>
        LastUnloadedWeight = 321,
        /// <summary>Load Identification Number</summary>
        LoadIdentificationNumber = 322,
        /// <summary>Unload Identification Number</summary>
        UnloadIdentificationNumber = 323,
        /// <summary>Chopper Engagement Total Time</summary>
        ChopperEngagementTotalTime = 324,
        /// <summary>Lifetime Application Total Volume</summary>
        LifetimeApplicationTotalVolume = 325,
        /// <summary>Setpoint Header Speed</summary>
        SetpointHeaderSpeed = 326,
        /// <summary>Actual Header Speed</summary>
        ActualHeaderSpeed = 327,
        /// <summary>Minimum Header Speed</summary>
        MinimumHeaderSpeed = 328,
        /// <summary>Maximum Header Speed</summary>
        MaximumHeaderSpeed = 329,
        /// <summary>Setpoint Cutting drum speed</summary>
        SetpointCuttingDrumSpeed = 330,
        /// <summary>Actual Cutting drum speed</summary>
        ActualCuttingDrumSpeed = 331,
        /// <summary>Maximum Cutting drum speed</summary>
        MaximumCuttingDrumSpeed = 333,
        /// <summary>Operating Hours Since Last Sharpening</summary>
        OperatingHoursSinceLastSharpening = 334,
        /// <summary>Front PTO hours</summary>
        FrontPtoHours = 335,
        /// <summary>Rear PTO hours</summary>
        RearPtoHours = 336,
        /// <summary>Lifetime Front PTO hours</summary>
        LifetimeFrontPtoHours = 337,
        /// <summary>Lifetime Rear PTO Hours</summary>
        LifetimeRearPtoHours = 338,
        /// <summary>Effective Total Loading Time</summary>
        EffectiveLoadingTime = 339,
        /// <summary>Effective Total Unloading Time</summary>
        EffectiveUnloadingTime = 340,
        /// <summary>Setpoint Grain Kernel Cracker Gap</summary>
        SetpointGrainKernelCrackerGap = 341,
        /// <summary>Actual Grain Kernel Cracker Gap</summary>
        ActualGrainKernelCrackerGap = 342,
        /// <summary>Minimum Grain Kernel Cracker Gap</summary>
        MinimumGrainKernelCrackerGap = 343,
        /// <summary>Maximum Grain Kernel Cracker Gap</summary>
        MaximumGrainKernelCrackerGap = 344,
        /// <summary>Setpoint Swathing Width</summary>
        SetpointSwathingWidth = 345,
        /// <summary>Actual Swathing Width</summary>
        ActualSwathingWidth = 346,
        /// <summary>Minimum Swathing Width</summary>
        MinimumSwathingWidth = 347,
        /// <summary>Maximum Swathing Width</summary>
        MaximumSwathingWidth = 348,
        /// <summary>Nozzle Drift Reduction</summary>
        NozzleDriftReduction = 349,
        /// <summary>Function or Operation Technique</summary>
        FunctionType = 350,
        /// <summary>Application Total Volume in [ml]</summary>
        ApplicationTotalVolumeMl = 351,
        /// <summary>Application Total Mass in gram [g]</summary>
        ApplicationTotalMassGm = 352,
        /// <summary>Total Application of Nitrogen</summary>
        TotalApplicationOfNitrogen = 353,
        /// <summary>Total Application of Ammonium</summary>
        TotalApplicationOfAmmonium = 354,
        /// <summary>Total Application of Phosphor</summary>
        TotalApplicationOfPhosphor = 355,
        /// <summary>Total Application of Potassium</summary>
        TotalApplicationOfPotassium = 356,
        /// <summary>Total Application of Dry Matter</summary>
        TotalApplicationOfDryMatter = 357,
        /// <summary>Average Dry Yield Mass Per Time</summary>
        AverageDryYieldMassPerTime = 358,
        /// <summary>Average Dry Yield Mass Per Area</summary>
        AverageDryYieldMassPerArea = 359,
        /// <summary>Last Bale Size</summary>
        LastBaleSize = 360,
        /// <summary>Last Bale Density</summary>
        LastBaleDensity = 361,
        /// <summary>Total Bale Length</summary>
        TotalBaleLength = 362,
        /// <summary>Last Bale Dry Mass</summary>
        LastBaleDryMass = 363,
        /// <summary>Actual Flake Size</summary>
        ActualFlakeSize = 364,
        /// <summary>Setpoint Downforce Pressure</summary>
        SetpointDownforcePressure = 365,
        /// <summary>Actual Downforce Pressure</summary>
        ActualDownforcePressure = 366,
        /// <summary>Condensed Section Override State (1-16)</summary>
        CondensedSectionOverrideState1To16 = 367,
        /// <summary>Condensed Section Override State (17-32)</summary>
        CondensedSectionOverrideState17To32 = 368,
        /// <summary>Condensed Section Override State (33-48)</summary>
        CondensedSectionOverrideState33To48 = 369,
        /// <summary>Condensed Section Override State (49-64)</summary>
        CondensedSectionOverrideState49To64 = 370,
        /// <summary>Condensed Section Override State (65-80)</summary>
        CondensedSectionOverrideState65To80 = 371,
        /// <summary>Condensed Section Override State (81-96)</summary>
        CondensedSectionOverrideState81To96 = 372,
        /// <summary>Condensed Section Override State (97-112)</summary>
        CondensedSectionOverrideState97To112 = 373,
        /// <summary>Condensed Section Override State (113-128)</summary>
        CondensedSectionOverrideState113To128 = 374,
        /// <summary>Condensed Section Override State (129-144)</summary>
        CondensedSectionOverrideState129To144 = 375,
        /// <summary>Condensed Section Override State (145-160)</summary>
        CondensedSectionOverrideState145To160 = 376,
        /// <summary>Condensed Section Override State (161-176)</summary>
        CondensedSectionOverrideState161To176 = 377,
        /// <summary>Condensed Section Override State (177-192)</summary>
        CondensedSectionOverrideState177To192 = 378,
        /// <summary>Condensed Section Override State (193-208)</summary>
        CondensedSectionOverrideState193To208 = 379,
        /// <summary>Condensed Section Override State (209-224)</summary>
        CondensedSectionOverrideState209To224 = 380,
        /// <summary>Condensed Section Override State (225-240)</summary>
        CondensedSectionOverrideState225To240 = 381,
        /// <summary>Condensed Section Override State (241-256)</summary>
        CondensedSectionOverrideState241To256 = 382,
        /// <summary>Apparent Wind Direction</summary>
        ApparentWindDirection = 383,
        /// <summary>Apparent Wind Speed</summary>
        ApparentWindSpeed = 384,
        /// <summary>MSL Atmospheric Pressure</summary>
        MslAtmosphericPressure = 385,
        /// <summary>Actual Atmospheric Pressure</summary>
        ActualAtmosphericPressure = 386,
        /// <summary>Total Revolutions in Fractional Revolutions</summary>
        TotalRevolutionsInFractionalRevolutions = 387,
        /// <summary>Total Revolutions in Complete Revolutions</summary>
        TotalRevolutionsInCompleteRevolutions = 388,
        /// <summary>Setpoint Revolutions specified as count per time</summary>
        SetpointRevolutionsInCountPerTime = 389,
        /// <summary>Actual Revolutions Per Time</summary>
        ActualRevolutionsPerTime = 390,
        /// <summary>Default Revolutions Per Time</summary>
        DefaultRevolutionsPerTime = 391,
        /// <summary>Minimum Revolutions Per Time</summary>
        MinimumRevolutionsPerTime = 392,
        /// <summary>Maximum Revolutions Per Time</summary>
        MaximumRevolutionsPerTime = 393,
        /// <summary>Actual Fuel Tank Content</summary>
        ActualFuelTankContent = 394,
        /// <summary>Actual Diesel Exhaust Fluid Tank Content</summary>
        ActualDieselExhaustFluidTankContent = 395,
        /// <summary>Setpoint Speed</summary>
        SetpointSpeed = 396,
        /// <summary>Actual Speed</summary>
        ActualSpeed = 397,
        /// <summary>Minimum Speed</summary>
        MinimumSpeed = 398,
        /// <summary>Maximum Speed</summary>
        MaximumSpeed = 399,
        /// <summary>Speed Source</summary>
        SpeedSource = 400,
        /// <summary>Actual Application of Nitrogen as [mg/l]</summary>
        ActualApplicationOfNitrogen = 401,
        /// <summary>Actual application of Ammonium</summary>
        ActualApplicationOfAmmonium = 402,
        /// <summary>Actual application of Phosphor</summary>
        ActualApplicationOfPhosphor = 403,
        /// <summary>Actual application of Potassium</summary>
        ActualApplicationOfPotassium = 404,
        /// <summary>Actual application of Dry Matter</summary>
        ActualApplicationOfDryMatter = 405,
        /// <summary>Actual Protein Content</summary>
        ActualProteinContent = 406,
        /// <summary>Average Protein Content</summary>
        AverageProteinContent = 407,
        /// <summary>Average Crop Contamination</summary>
        AverageCropContamination = 408,
        /// <summary>Total Diesel Exhaust Fluid Consumption</summary>
        TotalDieselExhaustFluidConsumption = 409,
        /// <summary>Instantaneous Diesel Exhaust Fluid Consumption per Time</summary>
        InstantaneousDieselExhaustFluidConsumptionPerTime = 410,
        /// <summary>Instantaneous Diesel Exhaust Fluid Consumption per Area</summary>
        InstantaneousDieselExhaustFluidConsumptionPerArea = 411,
        /// <summary>Lifetime Diesel Exhaust Fluid Consumption</summary>
        LifetimeDieselExhaustFluidConsumption = 412,
        /// <summary>Lifetime Average Diesel Exhaust Fluid Consumption per Time</summary>
        LifetimeAverageDieselExhaustFluidConsumptionPerTime = 413,
        /// <summary>Lifetime Average Diesel Exhaust Fluid Consumption per Area</summary>
        LifetimeAverageDieselExhaustFluidConsumptionPerArea = 414,
        /// <summary>Actual Seed Singulation Percentage</summary>
        ActualSeedSingulationPercentage = 415,
        /// <summary>Average Seed Singulation Percentage</summary>
        AverageSeedSingulationPercentage = 416,
        /// <summary>Actual Seed Skip Percentage</summary>
        ActualSeedSkipPercentage = 417,
        /// <summary>Average Seed Skip Percentage</summary>
        AverageSeedSkipPercentage = 418,
        /// <summary>Actual Seed Multiple Percentage</summary>
        ActualSeedMultiplePercentage = 419,
        /// <summary>Average Seed Multiple Percentage</summary>
        AverageSeedMultiplePercentage = 420,
        /// <summary>Actual Seed Spacing Deviation</summary>
        ActualSeedSpacingDeviation = 421,
        /// <summary>Average Seed Spacing Deviation</summary>
        AverageSeedSpacingDeviation = 422,
        /// <summary>Actual Coefficient of Variation of Seed Spacing Percentage</summary>
        ActualCoefficientOfVariationOfSeedSpacingPercentage = 423,
        /// <summary>Average Coefficient of Variation of Seed Spacing Percentage</summary>
        AverageCoefficientOfVariationOfSeedSpacingPercentage = 424,
        /// <summary>Setpoint Maximum Allowed Seed Spacing Deviation</summary>
        SetpointMaximumAllowedSeedSpacingDeviation = 425,
        /// <summary>Setpoint Downforce as Force</summary>
        SetpointDownforceAsForce = 426,
        /// <summary>Actual Downforce as Force</summary>
        ActualDownforceAsForce = 427,
        /// <summary>Loaded Total Mass</summary>
        LoadedTotalMass1 = 428,
        /// <summary>Unloaded Total Mass</summary>
        UnloadedTotalMass1 = 429,
        /// <summary>Lifetime Loaded Total Mass</summary>
        LifetimeLoadedTotalMass1 = 430,
        /// <summary>Lifetime Unloaded Total Mass</summary>
        LifetimeUnloadedTotalMass1 = 431,
        /// <summary>Setpoint Application Rate of Nitrogen</summary>
        SetpointApplicationRateOfNitrogen = 432,
        /// <summary>Actual  Application Rate of Nitrogen</summary>
        ActualApplicationRateOfNitrogen = 433,
        /// <summary>Minimum Application Rate of Nitrogen</summary>
        MinimumApplicationRateOfNitrogen = 434,
        /// <summary>Maximum  Application Rate of Nitrogen</summary>
        MaximumApplicationRateOfNitrogen = 435,
        /// <summary>Setpoint  Application Rate of Ammonium</summary>
        SetpointApplicationRateOfAmmonium = 436,
        /// <summary>Actual  Application Rate of Ammonium</summary>
        ActualApplicationRateOfAmmonium = 437,
        /// <summary>Minimum  Application Rate of Ammonium</summary>
        MinimumApplicationRateOfAmmonium = 438,
        /// <summary>Maximum  Application Rate of Ammonium</summary>
        MaximumApplicationRateOfAmmonium = 439,
        /// <summary>Setpoint  Application Rate of Phosphor</summary>
        SetpointApplicationRateOfPhosphor = 440,
        /// <summary>Actual  Application Rate of Phosphor</summary>
        ActualApplicationRateOfPhosphor = 441,
        /// <summary>Minimum  Application Rate of Phosphor</summary>
        MinimumApplicationRateOfPhosphor = 442,
        /// <summary>Maximum  Application Rate of Phosphor</summary>
        MaximumApplicationRateOfPhosphor = 443,
        /// <summary>Setpoint  Application Rate of Potassium</summary>
        SetpointApplicationRateOfPotassium = 444,
        /// <summary>Actual  Application Rate of Potassium</summary>
        ActualApplicationRateOfPotassium = 445,
        /// <summary>Minimum Application Rate of Potassium</summary>
        MinimumApplicationRateOfPotassium = 446,
        /// <summary>Maximum Application Rate of Potassium</summary>
        MaximumApplicationRateOfPotassium = 447,
        /// <summary>Setpoint Application Rate of Dry Matter</summary>
        SetpointApplicationRateOfDryMatter = 448,
        /// <summary>Actual  Application Rate of Dry Matter</summary>
        ActualApplicationRateOfDryMatter = 449,
        /// <summary>Minimum Application Rate of Dry Matter</summary>
        MinimumApplicationRateOfDryMatter = 450,
        /// <summary>Maximum Application Rate of Dry Matter</summary>
        MaximumApplicationRateOfDryMatter = 451,
        /// <summary>Loaded Total Volume</summary>
        LoadedTotalVolume1 = 452,
        /// <summary>Unloaded Total Volume</summary>
        UnloadedTotalVolume1 = 453,
        /// <summary>Lifetime loaded Total Volume</summary>
        LifetimeLoadedTotalVolume1 = 454,
        /// <summary>Lifetime Unloaded Total Volume</summary>
        LifetimeUnloadedTotalVolume1 = 455,
        /// <summary>Last loaded Volume</summary>
        LastLoadedVolume1 = 456,
        /// <summary>Last unloaded Volume</summary>
        LastUnloadedVolume1 = 457,
        /// <summary>Loaded Total Count</summary>
        LoadedTotalCount1 = 458,
        /// <summary>Unloaded Total Count</summary>
        UnloadedTotalCount1 = 459,
        /// <summary>Lifetime Loaded Total Count</summary>
        LifetimeLoadedTotalCount1 = 460,
        /// <summary>Lifetime Unloaded Total Count</summary>
        LifetimeUnloadedTotalCount1 = 461,
        /// <summary>Last loaded Count</summary>
        LastLoadedCount1 = 462,
        /// <summary>Last unloaded Count</summary>
        LastUnloadedCount1 = 463,
        /// <summary>Haul Counter</summary>
        HaulCounter1 = 464,
        /// <summary>Lifetime Haul Counter</summary>
        LifetimeHaulCounter1 = 465,
        /// <summary>Actual relative connector angle</summary>
        ActualRelativeConnectorAngle = 466,
        /// <summary>Setpoint Length of Cut</summary>
        SetpointLengthOfCut = 472,
        /// <summary>Minimum length of cut</summary>
        MinimumLengthOfCut = 473,
        /// <summary>Maximum Length of Cut</summary>
        MaximumLengthOfCut = 474,
        /// <summary>Setpoint Bale Hydraulic Pressure</summary>
        SetpointBaleHydraulicPressure = 475,
        /// <summary>Minimum Bale Hydraulic Pressure</summary>
        MinimumBaleHydraulicPressure = 476,
        /// <summary>Maximum Bale Hydraulic Pressure</summary>
        MaximumBaleHydraulicPressure = 477,
        /// <summary>Setpoint Flake Size</summary>
        SetpointFlakeSize = 478,
        /// <summary>Minimum Flake Size</summary>
        MinimumFlakeSize = 479,
        /// <summary>Maximum Flake Size</summary>
        MaximumFlakeSize = 480,
        /// <summary>Setpoint Number of Subbales</summary>
        SetpointNumberOfSubbales = 481,
        /// <summary>Last Bale Number of Subbales</summary>
        LastBaleNumberOfSubbales = 482,
        /// <summary>Setpoint Engine Speed</summary>
        SetpointEngineSpeed = 483,
        /// <summary>Actual Engine Speed</summary>
        ActualEngineSpeed = 484,
        /// <summary>Minimum Engine Speed</summary>
        MinimumEngineSpeed = 485,
        /// <summary>Maximum Engine Speed</summary>
        MaximumEngineSpeed = 486,
        /// <summary>Diesel Exhaust Fluid Tank Percentage Level</summary>
        DieselExhaustFluidTankPercentageLevel = 488,
        /// <summary>Maximum Diesel Exhaust Fluid Tank Content</summary>
        MaximumDieselExhaustFluidTankContent = 489,
        /// <summary>Maximum Fuel Tank Content</summary>
        MaximumFuelTankContent = 490,
        /// <summary>Fuel Percentage Level</summary>
        FuelPercentageLevel = 491,
        /// <summary>Total Engine Hours</summary>
        TotalEngineHours = 492,
        /// <summary>Lifetime Engine Hours</summary>
        LifetimeEngineHours = 493,
        /// <summary>Last Event Partner ID (Byte 1-4)</summary>
        LastEventPartnerIdByte14 = 494,
        /// <summary>Last Event Partner ID (Byte 5-8)</summary>
        LastEventPartnerIdByte58 = 495,
        /// <summary>Last Event Partner ID (Byte 9-12)</summary>
        LastEventPartnerIdByte912 = 496,
        /// <summary>Last Event Partner ID (Byte 13-16)</summary>
        LastEventPartnerIdByte1316 = 497,
        /// <summary>Last Event Partner ID Type</summary>
        LastEventPartnerIdType = 498,
        /// <summary>Last Event Partner ID Manufacturer ID Code</summary>
        LastEventPartnerIdManufacturerIdCode = 499,
        /// <summary>Last Event Partner ID Device Class</summary>
        LastEventPartnerIdDeviceClass = 500,
        /// <summary>Setpoint Engine Torque</summary>
        SetpointEngineTorque = 501,
        /// <summary>Actual Engine Torque</summary>
        ActualEngineTorque = 502,
        /// <summary>Minimum Engine Torque</summary>
        MinimumEngineTorque = 503,
        /// <summary>Maximum Engine Torque</summary>
        MaximumEngineTorque = 504,
        /// <summary>Lifetime Total Distance</summary>
        LifetimeTotalDistance = 598
    }
}
