// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    /// <summary>
    /// The kind of field operation. The names after Transport are other spellings the callers use for the same values.
    /// </summary>
    public enum OperationTypeEnum
    {
        Unknown,
        CropProtection,
        Fertilizing,
        ForageHarvesting,
        Harvesting,
        Mowing,
        Scouting,
        SowingAndPlanting,
        Tillage,
        Transport,
        Application = Fertilizing,
        CropProtectionApplication = CropProtection,
        FertilizerApplication = Fertilizing,
        Harvest = Harvesting,
        Planting = SowingAndPlanting,
        Seeding = SowingAndPlanting,
        SPFH = ForageHarvesting
    }
}
