// Stands in for Forms.Init of a Xamarin.Forms phone platform: lets pages be created and driven
// with no screen. It renders nothing.
namespace Xamarin.Forms.Platform.Headless
{
    /// <summary>
    /// Starts Xamarin.Forms with no screen.
    /// </summary>
    public static class Forms
    {
        private static readonly object initLock = new object();

        public static bool IsInitialized { get; private set; }

        public static void Init()
        {
            lock (initLock)
            {
                if (IsInitialized)
                    return;
                Device.PlatformServices = new HeadlessPlatformServices();
                DependencyService.Register<Internals.ISystemResourcesProvider, HeadlessSystemResourcesProvider>();
                IsInitialized = true;
            }
        }
    }
}
