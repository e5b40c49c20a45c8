// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: what the host hands a driver to receive the data read
namespace MapShots.COM.FODM
{
    /// <summary>
    /// What the host hands a driver to receive the data read.
    /// </summary>
    public interface IfoSummaryLoader
    {
    }
}
