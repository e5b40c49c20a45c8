/*
 * Counts a time span down in fixed steps, raising IntervalPassed on every step and TimeElapsed
 * once the remaining time has reached zero. Start launches an asynchronous loop that waits one
 * interval per pass, and a generation counter makes any loop left over from an earlier Start exit
 * instead of ticking alongside the new one.
 */
using System;
using System.Threading.Tasks;

namespace Talbebex.PclTimer
{
    public class CountDownTimer
    {
        public EventArgs TimeElapsedArgument;

        private bool _repeat;
        private TimeSpan _interval;
        private TimeSpan _startTime;
        private TimeSpan _countDownTime;
        private bool _timerRunning;
        /// <summary>
        /// Raised on each Start; a running loop quits as soon as its captured value no longer
        /// matches.
        /// </summary>
        private int _runGeneration;

        public event EventHandler IntervalPassed;
        public event EventHandler TimeElapsed;

        public bool Repeat
        {
            get { return _repeat; }
            set { _repeat = value; }
        }
        public TimeSpan Interval
        {
            get { return _interval; }
            set { _interval = value; }
        }
        public TimeSpan CountDownTime
        {
            get { return _countDownTime; }
        }
        public bool IsTimerStopped
        {
            get { return !_timerRunning; }
        }
        public bool IsTimerRunning
        {
            get { return _timerRunning; }
        }
        public TimeSpan CountDownInterval
        {
            get { return _startTime; }
        }

        /// <summary>
        /// Defaults to a one-second step with no repeat.
        /// </summary>
        public CountDownTimer(TimeSpan startTime)
        {
            _interval = TimeSpan.FromSeconds(1);
            _startTime = startTime;
            _countDownTime = _startTime;
            _repeat = false;
        }

        private void RaiseIntervalPassedEvent()
        {
            IntervalPassed?.Invoke(this, EventArgs.Empty);
        }

        private void RaiseTimeElapsedEvent()
        {            
            TimeElapsed?.Invoke(this, TimeElapsedArgument ?? EventArgs.Empty);
        }

        public void Start()
        {
            // Only starts when stopped, and keeps the remaining time, so Stop then Start resumes
            // rather than restarts.
            if (IsTimerStopped)
            {
                _timerRunning = true;
                _runGeneration++;
                RunTimer();
            }
        }

        public void Stop()
        {
            _timerRunning = false;
        }

        public void Reset()
        {
            Stop();
            _countDownTime = _startTime;
        }

        private async void RunTimer()
        {
            int generation = _runGeneration;
            while (_timerRunning && generation == _runGeneration)
            {
                await Task.Delay(_interval);
                // Checked again after the delay so a Stop during the wait skips the pending tick.
                if (_timerRunning && generation == _runGeneration)
                    CountDown();
            }
        }

        private void CountDown()
        {
            // With 3 s and a 1 s step, ticks leave 2, 1 and 0; the fourth tick sees 0, raises
            // TimeElapsed, resets to 3 and then still subtracts, leaving 2.
            if (_countDownTime <= TimeSpan.Zero)
            {
                RaiseTimeElapsedEvent();
                if (!_repeat)
                    Stop();
                _countDownTime = _startTime;
            }

            // Runs after the reset too, so a repeating timer's first step is counted on the same
            // tick as TimeElapsed.
            _countDownTime = _countDownTime.Subtract(_interval);
            RaiseIntervalPassedEvent();
        }
    }
}
