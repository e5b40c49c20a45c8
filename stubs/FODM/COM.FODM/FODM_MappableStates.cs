// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the state of a site
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The state of a site.
    /// </summary>
    public enum FODM_MappableStates
    {
        FODM_MappableStates_Tracked,
    }
}
