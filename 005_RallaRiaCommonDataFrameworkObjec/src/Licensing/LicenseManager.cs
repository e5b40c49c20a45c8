using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Licensing
{
    /// <summary>
    /// Answers whether this installation is licensed for a plug-in or a feature. No licence is
    /// held and no key is accepted: every query answers "not licensed", whatever application id
    /// the host initializes it with.
    /// </summary>
    public class LicenseManager
    {
        private static readonly LicenseManager LicenseManagerInstance = new LicenseManager();
        private Guid _applicationId;

        private LicenseManager()
        {
        }

        public static LicenseManager Instance
        {
            get { return LicenseManagerInstance; }
        }

        /// <summary>
        /// Records the host's application id; an id grants nothing by itself.
        /// </summary>
        public void Initialize(Guid applicationId)
        {
            _applicationId = applicationId;
        }

        public bool IsPluginSupported(string pluginName)
        {
            return false;
        }

        public bool IsFeatureSupported(LicenseFeature feature)
        {
            return false;
        }
    }
}
