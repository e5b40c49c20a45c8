namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// Where a session's data came from.
    /// </summary>
    public enum SourceType
    {
        Logging,
        Command,
        BlackBox,
        ManualDataEntry,
        VirtualTerminalAssistance,
        ApexLegacy
    }
}
