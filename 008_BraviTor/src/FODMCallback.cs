/*
 * Wraps an optional host progress callback so Reader and task files can report progress without
 * checking for null. Every change of Current is forwarded to the host, and a false reply becomes
 * CanceledException, which unwinds the read. Progress adds Offset, so each file can count from
 * zero while the host sees one running total.
 */
namespace BraviTor
{
    using MapShots.COM.FODM;

    class FODMCallback
    {
        private IfoCallBack _callback;
        private double _Current;

        public FODMCallback(IfoCallBack callback)
        {
            _callback = callback;
        }

        public void StartProgress(FODM_ProgressTypes type, double min, double max)
        {
            if (_callback != null)
                _callback.StartProgress(type, min, max);

            // Setting Current reports min at once, so the host can cancel here already.
            Current = min;
        }

        public void Progress(double value)
        {
            Current = Offset + value;
        }

        public void Increment(double value = 1.0)
        {
            Current += value;
        }

        public void EndProgress()
        {
            if (_callback != null)
                _callback.EndProgress();
        }

        public double Offset { get; set; }

        public double Current { get
            {
                return _Current;
            }
            private set
            {
                // The value is stored before the host is asked, so Current holds it even when
                // cancellation throws.
                _Current = value;
                if (_callback != null && !_callback.Progress(value))
                    throw new CanceledException();
            }
        }
    }
}
