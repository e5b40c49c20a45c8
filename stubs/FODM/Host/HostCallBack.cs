// Recording stand-in for the FODM desktop host, which can't be had: the progress display.
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// Records the progress calls; answers false (the user cancels) once CancelAfter calls have been answered.
    /// </summary>
    public class HostCallBack : IfoCallBack
    {
        public HostCallBack()
        {
            CancelAfter = -1;
        }

        /// <summary>
        /// The number of Progress calls answered true before the cancel; -1 never cancels.
        /// </summary>
        public int CancelAfter { get; set; }
        public int ProgressCalls { get; private set; }
        public int Ended { get; private set; }

        public void StartProgress(FODM_ProgressTypes type, double min, double max)
        {
        }

        public bool Progress(double value)
        {
            return CancelAfter < 0 || ProgressCalls++ < CancelAfter;
        }

        public void EndProgress()
        {
            Ended++;
        }
    }
}
