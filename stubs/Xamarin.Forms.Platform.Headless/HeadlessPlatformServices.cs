// Stands in for the platform services that a Xamarin.Forms phone platform (iOS/Android) puts in
// Device.PlatformServices. There is no screen and no main thread: work handed to the main thread
// runs at once, timers run on the thread pool, and sizes are fixed numbers.
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Headless
{
    /// <summary>
    /// Platform services with no screen.
    /// </summary>
    public class HeadlessPlatformServices : IPlatformServices
    {
        public bool IsInvokeRequired => false;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => "Headless";

        public void BeginInvokeOnMainThread(Action action)
        {
            // BeginInvokeOnMainThread runs the action at once on the calling thread, unlike the
            // iOS and Android platforms, which queue it to run later on the main thread.
            action();
        }

        public Ticker CreateTicker()
        {
            return new HeadlessTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return Convert.ToHexString(hash).ToLowerInvariant();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 12;
                case NamedSize.Medium: return 14;
                case NamedSize.Large: return 18;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            using (var client = new HttpClient())
            {
                var response = await client.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                return new MemoryStream(await response.Content.ReadAsByteArrayAsync(cancellationToken).ConfigureAwait(false));
            }
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            // This stub throws, unlike the iOS and Android platforms, which return the app's
            // isolated storage.
            throw new NotSupportedException("The headless platform has no isolated storage.");
        }

        public void OpenUriAction(Uri uri)
        {
        }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ =>
            {
                if (!callback())
                    timer.Dispose();
            }, null, interval, interval);
        }

        public void QuitApplication()
        {
        }

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            // Every view measures as zero by zero here, unlike the iOS and Android platforms,
            // which measure the native view.
            return new SizeRequest(new Size(0, 0));
        }
    }
}
