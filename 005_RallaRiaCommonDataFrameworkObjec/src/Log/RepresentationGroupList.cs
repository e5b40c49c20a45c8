namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The groups of representations that mark an operation.
    /// </summary>
    public enum RepresentationGroupList
    {
        HarvestSugar,
        HarvestSPFH,
        HarvestCotton,
        HarvestCombine,
        SeedingMassData,
        ApplicationMassData
    }
}
