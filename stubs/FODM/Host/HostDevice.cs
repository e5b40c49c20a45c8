// Recording stand-in for the FODM desktop host, which can't be had: the device (card) being read.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// The device, holding the files found on it.
    /// </summary>
    public class HostDevice : IfoDevice
    {
        public HostDevice()
        {
            Files = new HostFiles();
        }

        public HostFiles Files { get; private set; }

        IfoFiles IfoDevice.Files
        {
            get { return Files; }
        }
    }
}
