// Stand-in for the enumerations of the display maker's card SDK (CyleTo2). Only the members the
// callers use are here. Where the callers spell one value two ways (the "CNHV2..." names of the
// read side and the "csCNHV2..." names of the setup side), the second name is an alias of the
// first, so that what a setup card writes reads back as the same value.
namespace CyleTo2
{
    public enum CNHV2AttributeType
    {
        CNHV2A_AirFilterStatusOK, CNHV2A_BaseCutterMode, CNHV2A_BaseCutterPressure, CNHV2A_BatteryVoltage, CNHV2A_ChopperHydrPress,
        CNHV2A_ConcaveSetting, CNHV2A_ConveyorRPMs, CNHV2A_CoolantLevelLow, CNHV2A_CoolantTemperature, CNHV2A_CoolantTemperatureOOR,
        CNHV2A_CottonYield, CNHV2A_Doubles, CNHV2A_DownForce, CNHV2A_ElevatorStatus, CNHV2A_EngineHorsepower, CNHV2A_EngineOilLevelLow,
        CNHV2A_EngineOilPressure, CNHV2A_EngineOilPressureOOR, CNHV2A_EnginePercentLoad, CNHV2A_EngineRPMs, CNHV2A_FanSpeedRPMs,
        CNHV2A_FuelEconomy, CNHV2A_FuelFilterStatusOK, CNHV2A_FuelUsed, CNHV2A_GrainMoisture, CNHV2A_GroundContact,
        CNHV2A_HydraulicOilLevelLow, CNHV2A_HydraulicOilTemperature, CNHV2A_HydraulicOilTemperatureOOR, CNHV2A_IdleDuration,
        CNHV2A_IdleReason, CNHV2A_MarkerName, CNHV2A_MarkerSUID, CNHV2A_NetAppliedForce, CNHV2A_OilFilterStatusOK, CNHV2A_PowerSetting,
        CNHV2A_PtoPercentLoad, CNHV2A_RowUnitRide, CNHV2A_RxRate, CNHV2A_Sieve1Setting, CNHV2A_Sieve2Setting, CNHV2A_Singulation,
        CNHV2A_Skips, CNHV2A_SoftwareEmergyCode, CNHV2A_SpacingCV, CNHV2A_TargetRate, CNHV2A_TransmissionPercentLoad,
        CNHV2A_TransportEventType, CNHV2A_UnloadAugerStatus, CNHV2A_WheelSlip, CNHV2A_WorkStatus, CNHV2A_YieldMonitor,
        CNHV2A_uint16_t_MAX = 0xFFFF
    }

    public enum CNHV2PropertyType
    {
        CNHV2P_CenterOffset, CNHV2P_InlineOffset, CNHV2P_Width, CNHV2P_ProductId, CNHV2P_TotalApplied, CNHV2P_TotalArea,
        CNHV2P_TurnoutPercent, CNHV2P_HarvestTotalMonitor, CNHV2P_HarvestTotalUser, CNHV2P_CottonHarvestTotalMonitor,
        CNHV2P_CottonHarvestTotalUser, CNHV2PropertyTypeProduct, CNHV2_DownForceActive, CNHV2_SeedSenseActive
    }

    public enum CNHV2DatasetType
    {
        CNHV2DT_YieldMonitoring, CNHV2DT_Forage, CNHV2DT_Cotton, CNHV2DT_YieldMonitoringCane, CNHV2DT_Product, CNHV2DT_VehPerf,
        CNHV2DT_ExtendedVehPerf, CNHV2DT_IdleEventLog, CNHV2DT_TransportEventLog, CNHV2DT_Markers,
        CNHV2_GH = CNHV2DT_YieldMonitoring, CNHV2DatasetTypeHarvestFileData = CNHV2DT_YieldMonitoring,
        CNHV2_FH = CNHV2DT_Forage,
        CNHV2_CH = CNHV2DT_Cotton, CNHV2DatasetTypeCottonHarvestFileData = CNHV2DT_Cotton,
        CNHV2_CaneH = CNHV2DT_YieldMonitoringCane,
        CNHV2_AP = CNHV2DT_Product,
        CNHV2_VP = CNHV2DT_VehPerf,
        CNHV2_EVP = CNHV2DT_ExtendedVehPerf,
        CNHV2_IEL = CNHV2DT_IdleEventLog,
        CNHV_MarkerLog = CNHV2DT_Markers, DatasetTypeScoutPoint = CNHV2DT_Markers,
        CNHV2_uint16_t_MAX = 0xFFFF
    }

    public enum CNHV2OperationType
    {
        CNHV2OperationTypeOther, CNHV2OperationTypeBaling, CNHV2OperationTypeChopping, CNHV2OperationTypeCondition,
        CNHV2OperationTypeCottonHarvester, CNHV2OperationTypeDebuddying, CNHV2OperationTypeDrilling, CNHV2OperationTypeFertilizingDry,
        CNHV2OperationTypeFertilizingLiquid, CNHV2OperationTypeForageHarvester, CNHV2OperationTypeGrapeHarvester,
        CNHV2OperationTypeHarvesting, CNHV2OperationTypeHauling, CNHV2OperationTypeLeafRemoving, CNHV2OperationTypeMowing,
        CNHV2OperationTypePlanting, CNHV2OperationTypePrePruning, CNHV2OperationTypePruning, CNHV2OperationTypeRoading,
        CNHV2OperationTypeSeeding, CNHV2OperationTypeSiteVerification, CNHV2OperationTypeSoilSampling, CNHV2OperationTypeSpraying,
        CNHV2OperationTypeSpreading, CNHV2OperationTypeSugarcaneHarvester, CNHV2OperationTypeSwath, CNHV2OperationTypeTilling,
        CNHV2OperationTypeTrimming
    }

    public enum CNHV2ProductForm
    {
        CNHV2ProductFormUnknown, CNHV2ProductFormLiquid, CNHV2ProductFormGas, CNHV2ProductFormDryLooseRg, CNHV2ProductFormDryLooseSli,
        CNHV2ProductFormSlurry, csCNHV2PFGel, csCNHV2PFGranules, csCNHV2PFPowder,
        csCNHV2PFUnknown = CNHV2ProductFormUnknown, csCNHV2PFLiquid = CNHV2ProductFormLiquid
    }

    public enum CNHV2ProductUsage
    {
        csCNHV2PUUnknown, cnhv2puCarrier, cnhv2puChemical, cnhv2puFertilizer, cnhv2puFungicide, cnhv2puInsecticide, cnhv2puPGR,
        cnhv2puSeed, csCNHV2PUHerbicide, csCNHV2PUTankMix,
        csCNHV2PUCarrier = cnhv2puCarrier, csCNHV2PUFertilizer = cnhv2puFertilizer, csCNHV2PUFungicide = cnhv2puFungicide,
        csCNHV2PUInsecticide = cnhv2puInsecticide, csCNHV2PUSeed = cnhv2puSeed
    }

    public enum CNHV2SwathType
    {
        CNHV2SwathTypeABLine, CNHV2SwathTypeGPS, CNHV2SwathTypeHeadland, CNHV2SwathTypeMixed, CNHV2SwathTypeMultiSwath,
        CNHV2SwathTypeMultiSwathHeading, CNHV2SwathTypePivot, CNHV2SwathTypeSpiral,
        csCNHV2STABLine = CNHV2SwathTypeABLine, csCNHV2STABCurve = CNHV2SwathTypeGPS, csCNHV2STInterHeadlandsAC = CNHV2SwathTypeHeadland,
        csCNHV2STMultiSwathLine = CNHV2SwathTypeMultiSwath, csCNHV2STCircle = CNHV2SwathTypePivot, csCNHV2STSpiral = CNHV2SwathTypeSpiral
    }

    /// <summary>Outer boundaries read back as Boundary, inner ones as General, single (point or line) shapes as Strip.</summary>
    public enum CNHV2PolygonType
    {
        CNHV2PolygonTypeBoundary, CNHV2PolygonTypeGeneral, CNHV2PolygonTypeStrip,
        csCNHV2PTOuterBoundary = CNHV2PolygonTypeBoundary, csCNHV2PTInnerBoundary = CNHV2PolygonTypeGeneral, csCNHV2PTSingle = CNHV2PolygonTypeStrip
    }

    public enum CNHV2PrescriptionType
    {
        Polygon, Raster,
        csCNHV2PTPoly = Polygon, csCNHV2PTGrid = Raster
    }

    public enum CNHV2BoundaryObstacleType
    {
        CNHV2BoundaryObstacleTypeBoundary, CNHV2BoundaryObstacleTypeObstacleArea, CNHV2BoundaryObstacleTypeFlags,
        CNHV2BoundaryObstacleTypeStatic, CNHV2BoundaryObstacleTypeDynamic, CNHV2BoundaryObstacleTypeForward,
        CNHV2BoundaryObstacleTypeBackward, CNHV2BoundaryObstacleTypeDotLine, CNHV2BoundaryObstacleTypeInvertedArea,
        csCNHV2BOTBuilding, csCNHV2BOTCanal, csCNHV2BOTCoop, csCNHV2BOTCreek, csCNHV2BOTDebris, csCNHV2BOTLake, csCNHV2BOTNoSpray,
        csCNHV2BOTPOI, csCNHV2BOTSwale,
        csCNHV2BOTBoundary = CNHV2BoundaryObstacleTypeBoundary
    }

    public enum CNHV2ObstacleType
    {
        csCNHV2OTBoundary
    }

    /// <summary>Keys of the extra interfaces a field or task hands out; the three obstacle names are one key.</summary>
    public enum CNHV2DAdditionalInterface
    {
        CNHV2DATI_FieldNote, CNHV2DAdditionalInterfaceObstacles,
        ICNHV2DObstacleColl = CNHV2DAdditionalInterfaceObstacles, csCNHV2DAIKeySetupObstacleColl = CNHV2DAdditionalInterfaceObstacles
    }

    public enum CNHV2GPSFixStatus
    {
        CNHV2GFS_Init, CNHV2GFS_SPS, CNHV2GFS_DGPS, CNHV2GFS_RTK, CNHV2GFS_FixedRTK, CNHV2GFS_SimulationMode, CNHV2GFS_uint16_t_MAX = 0xFFFF
    }

    public enum CNHV2WorkStatusType
    {
        CNHV2WS_NotWorking, CNHV2WS_Working
    }

    public enum CNHV2SkyCondition
    {
        CNHV2SC_Sunny, CNHV2SC_Cloudy, CNHV2SC_ChanceRain, CNHV2SC_Rainy, CNHV2SC_Foggy, CNHV2SC_Hot, CNHV2SC_Cold, CNHV2SC_Dark,
        CNHV2SC_uint16_t_MAX = 0xFFFF
    }

    public enum CNHV2SoilCondition
    {
        CNHV2SCon_Unknown, CNHV2SCon_Cloddy, CNHV2SCon_Crust, CNHV2SCon_Fine, CNHV2SCon_Medium, CNHV2SCon_uint16_t_MAX = 0xFFFF
    }

    public enum CNHV2SoilTexture
    {
        CNHV2ST_Clay, CNHV2ST_ClayLoam, CNHV2ST_Humus, CNHV2ST_Loam, CNHV2ST_LoamySand, CNHV2ST_Sand, CNHV2ST_SandyClay,
        CNHV2ST_SandyClayLoam, CNHV2ST_SandyLoam, CNHV2ST_Silt, CNHV2ST_SiltyClay, CNHV2ST_SiltyClayLoam
    }

    public enum CNHV2MoistureCondition
    {
        CNHV2MC_Dry, CNHV2MC_Damp, CNHV2MC_Moist, CNHV2MC_Wet, CNHV2MC_Saturated, CNHV2MC_Standing, CNHV2MC_uint16_t_MAX = 0xFFFF
    }

    public enum CNHV2CropResidue
    {
        CNHV2CR_Unknown, CNHV2CR_None, CNHV2CR_Low, CNHV2CR_Medium, CNHV2CR_High, CNHV2CR_uint16_t_MAX = 0xFFFF
    }

    public enum CNHV2WindDirection
    {
        CNHV2WD_North, CNHV2WD_NorthEast, CNHV2WD_East, CNHV2WD_SouthEast, CNHV2WD_South, CNHV2WD_SouthWest, CNHV2WD_West,
        CNHV2WD_NorthWest, CNHV2WD_Variable, CNHV2WD_MultiDir, CNHV2WD_uint16_t_MAX = 0xFFFF
    }
}
