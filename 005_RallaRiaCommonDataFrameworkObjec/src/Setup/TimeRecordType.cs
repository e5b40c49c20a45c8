namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The kind of a time record.
    /// </summary>
    public enum TimeRecordType
    {
        Unknown,
        Effective,
        Ineffective,
        Repair,
        Clearing,
        PoweredDown
    }
}
