// Stand-in for the enumerations of the display maker's SDK (AgLeader.VersaComponent.BaseTypes).
// Only the members that part 016 names are here; the numbers are this stand-in's own.
namespace AgLeader.VersaComponent.BaseTypes
{
    /// <summary>Kinds of errors the reader and the setup writer report.</summary>
    public enum AgLVErrorTypesEnum
    {
        kUndefined = 0,
        kFileReadError = 1,
        kInvalidPoint = 2,
        kInvalidValue = 3
    }

    /// <summary>Operation a log data stream records.</summary>
    public enum AgLVOperationType
    {
        agl_oper_Other = 0,
        agl_oper_fertilizing,
        agl_oper_harvesting,
        agl_oper_forage_harvest,
        agl_oper_grazing,
        agl_oper_seeding,
        agl_oper_tillage,
        agl_oper_THINNING,
        agl_oper_LOOPING,
        agl_oper_PRUNING,
        agl_oper_shipping,
        agl_oper_soil_sampling,
        agl_oper_mowing,
        agl_oper_forage_treatment,
        Applying,
        OT_Clean,
        OT_Screen,
        OT_Grain,
        OT_Tailings,
        OT_Overload,
        OT_Wash,
        OT_Spot,
        OT_Par_10_9
    }

    /// <summary>Type of an object of the management database.</summary>
    public enum AgLVObjectType
    {
        Business = 0,
        Farm,
        Field,
        Product,
        Person,
        Type_Vehicle,
        Implement,
        agl_ot_mgmt_product_harvested,
        agl_ot_mgmt_product_forage_harvested,
        agl_ot_mgmt_product_planted,
        agl_ot_mgmt_product_planted_treated,
        Region,
        InstanceSet,
        Load,
        Mark
    }

    /// <summary>Crop of a harvested or planted product; the values fit in a ushort.</summary>
    public enum AgLVProductCropType : ushort
    {
        None = 0,
        Unknown,
        VAL_CROP_TYPE_ALFALFA,
        VAL_CROP_TYPE_BARLEY,
        VAL_CROP_TYPE_BEANS,
        VAL_CROP_TYPE_BEETS,
        VAL_CROP_TYPE_BUCKWHEAT,
        VAL_CROP_TYPE_CANOLA,
        VAL_CROP_TYPE_CITRUS,
        VAL_CROP_TYPE_CLOVER,
        VAL_CROP_TYPE_CORN,
        VAL_CROP_TYPE_COTTON,
        VAL_CROP_TYPE_COXFOOT,
        VAL_CROP_TYPE_CRANBERRIES,
        VAL_CROP_TYPE_CUCUMERS,
        VAL_CROP_TYPE_SWEET_DURRA,
        VAL_CROP_TYPE_FLAX_OIL,
        VAL_CROP_TYPE_GRAPES,
        VAL_CROP_TYPE_GRASS,
        VAL_CROP_TYPE_GRASS_BENT,
        VAL_CROP_TYPE_GRASS_BLUE,
        VAL_CROP_TYPE_GRASS_FESCUE,
        VAL_CROP_TYPE_GRASS_ORCHARD,
        VAL_CROP_TYPE_LENTILS,
        VAL_CROP_TYPE_LETTUCE,
        VAL_CROP_TYPE_LINSEED,
        VAL_CROP_TYPE_LUCERNE,
        VAL_CROP_TYPE_LUPINS,
        VAL_CROP_TYPE_MAIZE,
        VAL_CROP_TYPE_OATS,
        VAL_CROP_TYPE_PEAS,
        VAL_CROP_TYPE_PEAS_FIELD,
        VAL_CROP_TYPE_PEAS_PINTO,
        VAL_CROP_TYPE_PEANUTS,
        VAL_CROP_TYPE_POPCORN,
        VAL_CROP_TYPE_POTATOES,
        VAL_CROP_TYPE_RAPE_SEED,
        VAL_CROP_TYPE_RICE,
        VAL_CROP_TYPE_RYE,
        VAL_CROP_TYPE_RYE_ANNUAL,
        VAL_CROP_TYPE_RYE_PERENNIAL,
        VAL_CROP_TYPE_RYEGRASS,
        VAL_CROP_TYPE_SAFFLOWER,
        VAL_CROP_TYPE_SPELT,
        VAL_CROP_TYPE_SORGHUM,
        VAL_CROP_TYPE_SOYBEANS,
        VAL_CROP_TYPE_SOYBEANS_EDIBLE,
        VAL_CROP_TYPE_SUNFLOWERS,
        VAL_CROP_TYPE_TIMOTHY,
        VAL_CROP_TYPE_TOMATOES,
        VAL_CROP_TYPE_TRITICALE,
        VAL_CROP_TYPE_VEGETABLES,
        VAL_CROP_TYPE_WHEAT
    }

    /// <summary>What a product is used for.</summary>
    public enum AgLVProductUsageType
    {
        Unknown = 0,
        Fertilizer,
        Carrier,
        Seed,
        ProductUsageType_TypeInsecticide,
        ProductUsageType_TypeFungicide,
        ProductUsageType_TypeHerbicide,
        ProductUsageType_TypePGR,
        ProductUsageType_TypeMicronutrient,
        ProductUsageType_TypeAdjuvant,
        FlowDynamicsCarrierFertilizer1,
        FlowDynamicsCarrierChemicalC2,
        FlowDynamicsCarrierChemicalC3,
        FlowDynamicsCarrierChemicalC4,
        FlowDynamicsCarrierChemicalC5,
        FlowDynamicsCarrierChemicalC6,
        FlowDynamicsCarrierChemicalC8,
        FlowDynamicsCarrierChemicalC9,
        VolumePerAreaAppMix
    }

    /// <summary>Group a product belongs to.</summary>
    public enum AgLVProductGroupType
    {
        Other = 0,
        Fertilizer,
        LiquidFertilizerMix,
        ChemicalHerbicide,
        ChemicalPesticide,
        Planted,
        Harvested,
        Chemical
    }

    /// <summary>Kind of a guidance pattern.</summary>
    public enum AgLVGuidanceObjectType
    {
        None = 0,
        eLine,
        eACP,
        eApplied,
        ePivot
    }

    /// <summary>Turning direction of a pivot.</summary>
    public enum AgLVPatternPivotDirection
    {
        eUndefined = 0,
        eClockwise,
        eCounterClockwise
    }

    /// <summary>How a curve pattern continues past its end points.</summary>
    public enum AgLVPatternCurveType
    {
        Continues = 0
    }

    /// <summary>Dimension of a prescription's rates.</summary>
    public enum AgLVPrescriptionProductDimensionType
    {
        NotSet = 0,
        MassPerArea,
        VolumePerArea,
        CountPerArea
    }

    /// <summary>Kind of a vehicle.</summary>
    public enum AgLVVehicleType
    {
        VehicleTypeUnknown = 0,
        VehicleTypeTractor,
        VehicleType4WDTractor,
        VehicleTypeFertilizerApplicationRig,
        VehicleTypeHarvester,
        VehicleTypeChemicalApplicationRig,
        VehicleTypeHighClearanceSprayerMower,
        VehicleTypeCombine,
        VehicleTypeFromUser
    }

    /// <summary>Attribute a load carries (weather and application notes).</summary>
    public enum AgLVObjDataLoadAttributeType
    {
        LOAD_DESCRIPTION = 0,
        AMBIENT_TEMPERATURE,
        RELATIVE_HUMIDITY,
        SKY_CONDITION,
        WIND_DIRECTION,
        WIND_SPEED,
        CROP_MATURITY,
        APPLICATION_TIMING
    }

    /// <summary>Value of the SKY_CONDITION load attribute.</summary>
    public enum AgLVPropertySkyConditionType
    {
        SUNNY = 0,
        FOG,
        HAIL,
        HAZY,
        RAIN,
        SLEET,
        SNOW
    }

    /// <summary>Value of the APPLICATION_TIMING load attribute.</summary>
    public enum AgLVPropertyApplicationTimingType
    {
        PRE_PLANT = 0,
        POST_PLANT,
        PRE_HARVEST,
        POST_HARVEST
    }

    /// <summary>Whether a sample counts towards covered area.</summary>
    public enum AgLVLogAreaCountStatusType
    {
        INACTIVE = 0,
        ACTIVE
    }

    /// <summary>Status a section reported in a sample.</summary>
    public enum AgLVLogSectionStatusType
    {
        INACTIVE = 0,
        ACTIVE
    }

    /// <summary>Message format a value was logged in.</summary>
    public enum AgLVMessageIDType
    {
        CHANNEL_TYPE = 0,
        VersaComponentStructure,
        VersaComponent,
        LegacyVersaComponent4
    }

    /// <summary>Value kinds of legacy messages.</summary>
    public enum AgLVLegacyMessageValueType
    {
        None = 0,
        DriveShaftAngle,
        EngineCoolantTemperature,
        OilTemperature,
        AirPressureCurrent,
        AirPressureDesired,
        AirPressureScaled,
        OilPressureScaledThrottle,
        KnockSensorAngleScaled,
        BatteryVoltage,
        StatusCode,
        PressurizedSectionRate,
        CruisePressure,
        RegulatedPressure,
        SystemPressure,
        FuelPressure,
        OilPressure,
        EngineSpeed,
        DriveShaftSpeed,
        SteerShaftSpeed,
        PressurizeValueAirPressure,
        FanSpeed,
        SectionProductVolume,
        SectionDensity,
        EngineLoad
    }

    /// <summary>Display model and firmware a setup file is written for.</summary>
    public enum AgLVMonitorCompatibilityType
    {
        Unknown = 0,
        Integra_V1 = 1,
        Integra_V2 = 2,
        Integra_V3 = 3,
        Integra_V4 = 4,
        Integra_V5 = 5,
        Integra_V6 = 6,
        InCommand_V1 = 20,
        InCommand_V2 = 21,
        InCommand_V3 = 23,
        InCommand_V4 = 25
    }
}
