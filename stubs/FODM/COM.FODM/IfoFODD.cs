// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a driver that reads a card folder into the host
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A driver that reads a card folder into the host.
    /// </summary>
    public interface IfoFODD
    {
        string Name { get; }
        string SyncName { get; }
        string Version { get; }
        string Context { get; set; }
        string Language { get; set; }
        bool MultiSelect { get; }
        bool CanAdvanced { get; }
        bool CanSelectProducts { get; }
        bool CanSetSensors { get; }
        bool CanSummarize { get; }
        bool LoadDeviceProperties(IfoDeviceLoader oDevice);
        bool ValidateFolder(IfoDeviceLoader oDeviceLoader, string sFolderCN1, IfoCallBack oCallBack);
        bool ReadFiles(IfoSummaryLoader oSummaryLoader, IfoFiles oFiles, IfoCallBack oCallBack);
        bool ShowAdvanced();
        bool ShowSummary();
    }
}
