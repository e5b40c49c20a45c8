namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// TaskDataFunctionType
    /// </summary>
    internal enum TaskDataFunctionType
    {
        /// <summary>
        /// Device
        /// </summary>
        Device = 0,
        /// <summary>
        /// Function
        /// </summary>
        Function = 1,
        /// <summary>
        /// Bin
        /// </summary>
        Bin = 2
    }

    /// <summary>
    /// IsoVersionMajorType
    /// </summary>
    internal enum IsoVersionMajorType
    {
        /// <summary>
        /// Version 0
        /// </summary>
        [System.ComponentModel.Description("Version 0 - Draft")]
        Draft = 0,
        /// <summary>
        /// Version 1
        /// </summary>
        [System.ComponentModel.Description("Version 1 - Final Draft (1st ed.)")]
        Version1 = 1,
        /// <summary>
        /// Version 2
        /// </summary>
        [System.ComponentModel.Description("Version 2 - Standard (1st ed.)")]
        Version2 = 2,
        /// <summary>
        /// Version 3
        /// </summary>
        [System.ComponentModel.Description("Version 3 - Draft (2nd ed.)")]
        Version3 = 3,
        /// <summary>
        /// Version 4
        /// </summary>
        [System.ComponentModel.Description("Version 4 - Final Draft (2nd ed.)")]
        Version4 = 4,
    }

    /// <summary>
    /// Rx format
    /// </summary>
    internal enum RxFormat
    {
        /// <summary>
        /// Polygons
        /// </summary>
        [System.ComponentModel.Description("Polygons")]
        RxFormatPolygons = 0,
        /// <summary>
        /// Grid - Type 1
        /// </summary>
        [System.ComponentModel.Description("Grid - Type 1")]
        RxFormatGridType1 = 1,
        /// <summary>
        /// Grid - Type 2
        /// </summary>
        [System.ComponentModel.Description("Grid - Type 2")]
        RxFormatGridType2 = 2
    }

    /// <summary>
    /// IsoGridType
    /// </summary>
    internal enum IsoGridType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// Type1
        /// </summary>
        Type1 = 1,
        /// <summary>
        /// Type2
        /// </summary>
        Type2 = 2
    }

    /// <summary>
    /// IsoDeviceManufacturerCode
    /// </summary>
    internal enum IsoDeviceManufacturerCode
    {
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved = 0,
        /// <summary>
        /// AMP Inc.
        /// </summary>
        AMPInc = 5,
        /// <summary>
        /// Dickey-John Corp.
        /// </summary>
        DickeyJohnCorp = 15,
        /// <summary>
        /// RallaRia
        /// </summary>
        RallaRia = 33,
        /// <summary>
        /// RallaRia Construction Equip. Div.
        /// </summary>
        RallaRiaConstructionEquipmentDivision = 66,
        /// <summary>
        /// Brimeto Navigation
        /// </summary>
        BrimetoNavigation = 69,
        /// <summary>
        /// Vansco Electronics Ltd.
        /// </summary>
        VanscoElectronicsLtd = 71,
        /// <summary>
        /// Welvelia Ag. Division
        /// </summary>
        WelveliaAndCo_AgDivision = 75,
        /// <summary>
        /// Unused
        /// </summary>
        Unused = 76,
        /// <summary>
        /// Welvelia Poser Systems Group
        /// </summary>
        WelveliaPoserSystemsGroup = 77,
        /// <summary>
        /// New Holland UK Limited
        /// </summary>
        NewHollandUKLimited = 84,
        /// <summary>
        /// Kvernland Group Electronics Division
        /// </summary>
        KvernlandGroup_ElectronicsDivision = 89,
        /// <summary>
        /// Ag-Chem Equip. Company Inc.
        /// </summary>
        AgChemEquipmentCoInc = 92,
        /// <summary>
        /// IXRAREX Global
        /// </summary>
        IxrarexGlobal = 94,
        /// <summary>
        /// Ag Leader Technology Inc.
        /// </summary>
        AgLeaderTechnologyInc = 97,
        /// <summary>
        /// WELVEDEX GmbH &amp; Co.
        /// </summary>
        WelvedexGmbHandCo = 102,
        /// <summary>
        /// Claas
        /// </summary>
        Claas = 104,
        /// <summary>
        /// Raven
        /// </summary>
        Raven = 151,
        /// <summary>
        /// Wachendorff Elektronik GmbH &amp; Co. KG
        /// </summary>
        WachendorffElektronikGmbH = 171,
        /// <summary>
        /// IXRAREX Belgium
        /// </summary>
        IxrarexBelgium = 213,
        /// <summary>
        /// Topcon Positioning Systems, Inc.
        /// </summary>
        TopconPositioningSystemsInc = 231,
        /// <summary>
        /// Brimeto
        /// </summary>
        Brimeto = 1856,
        /// <summary>
        /// ITPhotonics
        /// </summary>
        ITPhotonics = 2000,
    }

    /// <summary>
    /// IsoDeviceProcessDataPropertyType
    /// </summary>
    internal enum IsoDeviceProcessDataPropertyType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0x00,
        /// <summary>
        /// DefaultSet
        /// </summary>
        DefaultSet = 0x01,
        /// <summary>
        /// Setable
        /// </summary>
        Setable = 0x02
    }

    /// <summary>
    /// IsoDeviceProcessDataTriggerMethodType
    /// </summary>
    internal enum IsoDeviceProcessDataTriggerMethodType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0x00,
        /// <summary>
        /// Time
        /// </summary>
        Time = 0x01,
        /// <summary>
        /// Distance
        /// </summary>
        Distance = 0x02,
        /// <summary>
        /// Threshold
        /// </summary>
        Threshold = 0x04,
        /// <summary>
        /// On Change
        /// </summary>
        OnChange = 0x08,
        /// <summary>
        /// Total
        /// </summary>
        Total = 0x10,
        /// <summary>
        /// All
        /// </summary>
        All = 0x1F
    }

    /// <summary>
    /// IsoRepositoryType
    /// </summary>
    internal enum IsoRepositoryType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// WELVEDEX
        /// </summary>
        WELVEDEX = 1,
        /// <summary>
        /// BRIMETO
        /// </summary>
        Brimeto = 2,
        /// <summary>
        /// IXRAREX
        /// </summary>
        IXRAREX = 3,
        /// <summary>
        /// CLAAS
        /// </summary>
        Claas = 4,
    }

    /// <summary>
    /// IsoExternalFileReferenceType
    /// </summary>
    internal enum IsoExternalFileReferenceType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// XML
        /// </summary>
        XML = 1
    }

    /// <summary>
    /// IsoTransferModeType
    /// </summary>
    internal enum IsoTransferModeType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// FILLING
        /// </summary>
        Filling = 1,
        /// <summary>
        /// EMPTYING
        /// </summary>
        Emptying = 2,
        /// <summary>
        /// REMAINDER
        /// </summary>
        Remainder = 3
    }

    /// <summary>
    /// IsoProductType
    /// </summary>
    internal enum IsoProductType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// SINGLE
        /// </summary>
        Single = 1,
        /// <summary>
        /// MIXTURE
        /// </summary>
        Mixture = 2,
        /// <summary>
        /// TEMPORARY_MIXTURE
        /// </summary>
        TemporaryMixture = 3
    }

    /// <summary>
    /// IsoProductGroupType
    /// </summary>
    internal enum IsoProductGroupType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// PRODUCT_GROUP
        /// </summary>
        ProductGroup = 1,
        /// <summary>
        /// CROP_TYPE
        /// </summary>
        CropType = 2
    }

    /// <summary>
    /// IsoTaskStatusType
    /// </summary>
    internal enum IsoTaskStatusType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// INITIAL
        /// </summary>
        Initial = 1,
        /// <summary>
        /// RUNNING
        /// </summary>
        Running = 2,
        /// <summary>
        /// PAUSED
        /// </summary>
        Paused = 3,
        /// <summary>
        /// FINISHED
        /// </summary>
        Finished = 4
    }

    /// <summary>
    /// IsoPositionStatusType
    /// </summary>
    internal enum IsoPositionStatusType
    {
        /// <summary>
        /// No GNSS position
        /// </summary>
        NoFix = 0x00,
        /// <summary>
        /// GNSS Fix
        /// </summary>
        GNSS = 0x01,
        /// <summary>
        /// DGNSS Fix
        /// </summary>
        DGNSS = 0x02,
        /// <summary>
        /// Precise GNSS
        /// </summary>
        PreciseGNSS = 0x03,
        /// <summary>
        /// RTK Fixed Ambiguity Solution (RKT-GNSS)
        /// </summary>
        RTKFixed = 0x04,
        /// <summary>
        /// RTK Float Ambiguity Solution (RTK-GNSS)
        /// </summary>
        RTKFloat = 0x05,
        /// <summary>
        /// EstMode: DR mode based upon spatial data display and/or steering input
        /// </summary>
        EstMode = 0x06,
        /// <summary>
        /// Manual Input
        /// </summary>
        ManualInput = 0x07,
        /// <summary>
        /// Simulate Mode
        /// </summary>
        SimulateMode = 0x08,
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved9 = 0x9,
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved10 = 0xA,
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved11 = 0xB,
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved12 = 0xC,
        /// <summary>
        /// Reserved
        /// </summary>
        Reserved13 = 0xD,
        /// <summary>
        /// Error
        /// </summary>
        Error = 0x0E,
        /// <summary>
        /// Not Available
        /// </summary>
        NotAvailable = 0x0F
    }

    /// <summary>
    /// IsoPolygonType
    /// </summary>
    internal enum IsoPolygonType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// PARTFIELD
        /// </summary>
        Partfield = 1,
        /// <summary>
        /// TREATMENT_ZONE
        /// </summary>
        TreatmentZone = 2,
        /// <summary>
        /// WATER_SURFACE
        /// </summary>
        WaterSurface = 3,
        /// <summary>
        /// BUILDING
        /// </summary>
        Building = 4,
        /// <summary>
        /// ROAD
        /// </summary>
        Road = 5,
        /// <summary>
        /// OBSTACLE
        /// </summary>
        Obstacle = 6,
        /// <summary>
        /// FLAG
        /// </summary>
        Flag = 7,
        /// <summary>
        /// OTHER
        /// </summary>
        Other = 8,
        /// <summary>
        /// MAINFIELD
        /// </summary>
        Mainfield = 9,
        /// <summary>
        /// HEADLAND
        /// </summary>
        Headland = 10,
        /// <summary>
        /// BUFFER_ZONE
        /// </summary>
        BufferZone = 11,
        /// <summary>
        /// WINDBREAK
        /// </summary>
        Windbreak = 12
    }

    /// <summary>
    /// IsoPointType
    /// </summary>
    internal enum IsoPointType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// FLAG
        /// </summary>
        Flag = 1,
        /// <summary>
        /// OTHER
        /// </summary>
        Other = 2,
        /// <summary>
        /// FIELD_ACCESS
        /// </summary>
        FieldAccess = 3,
        /// <summary>
        /// STORAGE
        /// </summary>
        Storage = 4,
        /// <summary>
        /// OBSTACLE
        /// </summary>
        Obstacle = 5,
        /// <summary>
        /// GUIDANCE_REFERENCE_A
        /// </summary>
        GuidanceReferenceA = 6,
        /// <summary>
        /// GUIDANCE_REFERENCE_B
        /// </summary>
        GuidanceReferenceB = 7,
        /// <summary>
        /// GUIDANCE_REFERENCE_CENTER
        /// </summary>
        GuidanceReferenceCenter = 8,
        /// <summary>
        /// GUIDANCE_POINT
        /// </summary>
        GuidancePoint = 9,
        /// <summary>
        /// PARTFIELD_REFERENCE_POINT
        /// </summary>
        PartfieldReferencePoint = 10,
        /// <summary>
        /// HOMEBASE
        /// </summary>
        Homebase = 11
    }

    /// <summary>
    /// IsoLinestringType
    /// </summary>
    internal enum IsoLinestringType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// POLYGON_EXTERIOR
        /// </summary>
        PolygonExterior = 1,
        /// <summary>
        /// POLYGON_INTERIOR
        /// </summary>
        PolygonInterior = 2,
        /// <summary>
        /// TRAM_LINE
        /// </summary>
        TramLine = 3,
        /// <summary>
        /// SAMPLING_ROUTE
        /// </summary>
        SamplingRoute = 4,
        /// <summary>
        /// GUIDANCE_PATH
        /// </summary>
        GuidancePath = 5,
        /// <summary>
        /// DRAINAGE
        /// </summary>
        Drainage = 6,
        /// <summary>
        /// FENCE
        /// </summary>
        Fence = 7,
        /// <summary>
        /// FLAG
        /// </summary>
        Flag = 8,
        /// <summary>
        /// OBSTACLE
        /// </summary>
        Obstacle = 9
    }

    /// <summary>
    /// IsoGuidancePatternType
    /// </summary>
    internal enum IsoGuidancePatternType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// AB
        /// </summary>
        AB = 1,
        /// <summary>
        /// A_PLUS
        /// </summary>
        APlus = 2,
        /// <summary>
        /// CURVE
        /// </summary>
        Curve = 3,
        /// <summary>
        /// PIVOT
        /// </summary>
        Pivot = 4,
        /// <summary>
        /// SPIRAL
        /// </summary>
        Spiral = 5
    }

    /// <summary>
    /// IsoGuidancePatternGNSSMethod
    /// </summary>
    internal enum IsoGuidancePatternGNSSMethod
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// GNSS
        /// </summary>
        GNSS = 1,
        /// <summary>
        /// DGNSS
        /// </summary>
        DGNSS = 2,
        /// <summary>
        /// PRECISE_GNSS
        /// </summary>
        PreciseGNSS = 3,
        /// <summary>
        /// RTK_FIXED
        /// </summary>
        RTKFixed = 4,
        /// <summary>
        /// RTK_FLOAT
        /// </summary>
        FTKFloat = 5,
        /// <summary>
        /// ESTIMATED
        /// </summary>
        Estimated = 6,
        /// <summary>
        /// MANUAL
        /// </summary>
        Manual = 7,
        /// <summary>
        /// SIMULATE
        /// </summary>
        Simulate = 8,
        /// <summary>
        /// DESKTOP
        /// </summary>
        Desktop = 16,
        /// <summary>
        /// OTHER
        /// </summary>
        Other = 17
    }

    /// <summary>
    /// IsoGuidancePatternPropagationDirection
    /// </summary>
    internal enum IsoGuidancePatternPropagationDirection
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// BOTH
        /// </summary>
        Both = 1,
        /// <summary>
        /// LEFT
        /// </summary>
        Left = 2,
        /// <summary>
        /// RIGHT
        /// </summary>
        Right = 3,
        /// <summary>
        /// NONE
        /// </summary>
        None = 4
    }

    /// <summary>
    /// IsoGuidancePatternExtension
    /// </summary>
    internal enum IsoGuidancePatternExtension
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// BOTH
        /// </summary>
        Both = 1,
        /// <summary>
        /// FIRST
        /// </summary>
        First = 2,
        /// <summary>
        /// LAST
        /// </summary>
        Last = 3,
        /// <summary>
        /// NONE
        /// </summary>
        None = 4
    }

    /// <summary>
    /// IsoTimeType
    /// </summary>
    internal enum IsoTimeType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// PLANNED
        /// </summary>
        Planned = 1,
        /// <summary>
        /// PRELIMINARY
        /// </summary>
        Preliminary = 2,
        /// <summary>
        /// PREPARATION
        /// </summary>
        Preparation = 3,
        /// <summary>
        /// EFFECTIVE
        /// </summary>
        Effective = 4,
        /// <summary>
        /// INEFFECTIVE
        /// </summary>
        Ineffective = 5,
        /// <summary>
        /// REPAIR
        /// </summary>
        Repair = 6,
        /// <summary>
        /// CLEARING
        /// </summary>
        Clearing = 7
    }

    /// <summary>
    /// IsoTimeLogType
    /// </summary>
    internal enum IsoTimeLogType
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// TYPE_1
        /// </summary>
        Type1 = 1
    }
}
