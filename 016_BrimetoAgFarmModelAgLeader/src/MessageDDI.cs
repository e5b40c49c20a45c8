/*
 * Names integer codes, grouped by the comments into applied-product, harvest and device-message
 * quantities; every member has an explicit value and no two share one, so casting an int back
 * yields exactly one name.
 */
namespace Brimeto.Ag.FarmModel.AgLeader
{
    /// <summary>
    /// The int base lets values cast directly to and from int; no member is 0, so
    /// default(MessageDDI) matches no name.
    /// </summary>
    internal enum MessageDDI : int
    {
        // Applied
        ApplicationVolumePerTime = 37,
        ApplicationMassPerTime = 42,
        ApplicationCountPerTime = 47,
        VolumeContent = 72,
        MassContent = 75,
        CountContent = 78,
        ApplicationTotalVolume = 80,
        ApplicationTotalMass = 81,
        ApplicationTotalCount = 82,
        // End Applied

        // Harvest
        YieldMassPerTime = 87,
        YieldTotalMass = 90,
        CropMoisture = 99,
        YieldTotalDryMass = 183,
        // End Harvest

        // Rates, speeds, geometry and totals that device messages carry
        TargetRateCommand = 1,
        ConstantRateCommand = 3,
        TargetRateCommand_L = 6,
        ConstantRateCommand_L = 8,
        TargetRateCommand_S = 11,
        ConstantRateCommand_S = 13,
        Speed = 36,
        MachineSpeed = 38,
        Speed_L = 41,
        MachineSpeed_L = 43,
        Speed_S = 46,
        MachineSpeed_S = 48,
        Speed_L_MS = 7,
        MachineSpeed_L_MS = 40,
        WorkingWidth = 67,
        SectionLength = 70,
        SubSectionLength = 71,
        SectionRowWidth = 68,
        SectionLength_Metric = 134,
        SubSectionLength_Metric = 135,
        SectionRowWidth_Metric = 136,
        CurrentProductVolume = 73,
        CurrentProductVolume_US = 74,
        CurrentProductVolume_L = 2,
        CurrentProductVolume_ML = 79,
        CurrentProductMass = 76,
        CurrentProductMass_US = 77,
        CurrentProductMass_KG = 83,
        CurrentProductMass_MG = 84,
        CurrentProductSeeds = 85,
        CurrentSectionState = 141,
        CurrentSubSectionState = 161,
        LifetimeProductMass = 271,
        LifetimeProductSeeds = 272,
        CoveragePersection = 116,
        VolumetricFlowLiquid = 397,
        MassFlow = 398,
        SeedFlow = 399,
        EffectRatio = 4,
        EffectRatio_MS = 9,

        /// <summary>
        /// Far above every other value (the next largest is 399), so a range check bounded by the
        /// other members would exclude it.
        /// </summary>
        Population = 60000
    }
}
