// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the time extent of a region
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The time extent of a region.
    /// </summary>
    public interface IfoExtent
    {
        bool TimeAsUTC { set; }
        void AddUTC(double utc);
    }
}
