// Stands in for the animation ticker of a Xamarin.Forms phone platform: ticks every 16 ms on a
// thread-pool timer.
using System.Threading;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Headless
{
    /// <summary>
    /// Animation ticker driven by a timer.
    /// </summary>
    public class HeadlessTicker : Ticker
    {
        private Timer timer;

        protected override void EnableTimer()
        {
            timer = new Timer(_ => SendSignals(), null, 16, 16);
        }

        protected override void DisableTimer()
        {
            timer?.Dispose();
            timer = null;
        }
    }
}
