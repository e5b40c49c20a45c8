// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a driver that writes data out of the host
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A driver that writes data out of the host.
    /// </summary>
    public interface IfoPublisher
    {
    }
}
