// Recording stand-in for the FODM desktop host, which can't be had: the time extent of a region.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// The first and last time added.
    /// </summary>
    public class HostExtent : IfoExtent
    {
        public bool TimeAsUTC { get; set; }
        public int Count { get; private set; }
        public double Start { get; private set; }
        public double Stop { get; private set; }

        public void AddUTC(double utc)
        {
            if (Count == 0 || utc < Start)
                Start = utc;
            if (Count == 0 || utc > Stop)
                Stop = utc;
            Count++;
        }
    }
}
