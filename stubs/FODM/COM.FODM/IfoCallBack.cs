// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the host's progress display
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The host's progress display.
    /// </summary>
    public interface IfoCallBack
    {
        void StartProgress(FODM_ProgressTypes type, double min, double max);
        /// <summary>False when the user cancels.</summary>
        bool Progress(double value);
        void EndProgress();
    }
}
