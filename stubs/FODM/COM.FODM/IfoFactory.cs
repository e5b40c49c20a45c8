// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the host's helper factory
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The host's helper factory.
    /// </summary>
    public interface IfoFactory
    {
        /// <summary>Projects the second point into metres east (x) and north (y) of the first.</summary>
        bool ProjectLLtoXY(double lon1, double lat1, double lon2, double lat2, ref double x, ref double y);
    }
}
