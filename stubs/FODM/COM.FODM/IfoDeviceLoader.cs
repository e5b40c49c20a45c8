// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: what the host hands a driver to describe the device
namespace MapShots.COM.FODM
{
    /// <summary>
    /// What the host hands a driver to describe the device.
    /// </summary>
    public interface IfoDeviceLoader
    {
        bool OverwriteReportedTotals { set; }
        bool RefreshTotalsAfterReadFiles { set; }
        IfoProperty AddDeviceProperty(string key, string name, string value);
        IfoDevice Device { get; }
    }
}
