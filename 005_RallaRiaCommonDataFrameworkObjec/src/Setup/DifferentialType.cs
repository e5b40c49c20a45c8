namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The GPS correction a position was recorded with.
    /// </summary>
    public enum DifferentialType
    {
        Unknown,
        NO_DIFFERENTIAL,
        JD_DIFFERENTIAL,
        NONJD_DIFFERENTIAL,
        WAAS_EGNOS,
        SF1,
        SF2,
        SF3,
        RTK,
        RTK_float
    }
}
