// Stands in for the system resources (system styles) that a Xamarin.Forms phone platform
// registers in DependencyService. Gives an empty resource dictionary.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Headless
{
    /// <summary>
    /// System resources with no system styles.
    /// </summary>
    public class HeadlessSystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
