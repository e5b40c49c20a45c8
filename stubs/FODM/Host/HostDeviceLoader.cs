// Recording stand-in for the FODM desktop host, which can't be had: the device loader.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// Records the device properties and settings a driver gives.
    /// </summary>
    public class HostDeviceLoader : IfoDeviceLoader
    {
        public HostDeviceLoader()
        {
            Device = new HostDevice();
            DeviceProperties = new foProperties();
        }

        public bool OverwriteReportedTotals { get; set; }
        public bool RefreshTotalsAfterReadFiles { get; set; }
        public foProperties DeviceProperties { get; private set; }
        public HostDevice Device { get; private set; }

        IfoDevice IfoDeviceLoader.Device
        {
            get { return Device; }
        }

        public IfoProperty AddDeviceProperty(string key, string name, string value)
        {
            return DeviceProperties.Create(key, name, value);
        }
    }
}
