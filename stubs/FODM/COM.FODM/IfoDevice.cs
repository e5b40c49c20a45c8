// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the device (card) being read
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The device (card) being read.
    /// </summary>
    public interface IfoDevice
    {
        IfoFiles Files { get; }
    }
}
