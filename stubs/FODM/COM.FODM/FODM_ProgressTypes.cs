// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: what a progress display shows
namespace MapShots.COM.FODM
{
    /// <summary>
    /// What a progress display shows.
    /// </summary>
    public enum FODM_ProgressTypes
    {
        FODM_PROGRESS_READVALIDATE,
        FODM_PROGRESS_READ,
    }
}
