// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: where a component value comes from
namespace MapShots.COM.FODM
{
    /// <summary>
    /// Where a component value comes from.
    /// </summary>
    public enum FODM_SourceModes
    {
        FODM_SourceMode_Suggested,
    }
}
