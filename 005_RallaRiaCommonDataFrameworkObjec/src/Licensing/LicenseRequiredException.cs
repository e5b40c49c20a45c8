using System;

namespace RallaRia.CommonDataFramework.ObjectModel.Licensing
{
    /// <summary>
    /// Thrown when a plug-in or feature is used without a licence for it.
    /// </summary>
    public class LicenseRequiredException : Exception
    {
        public LicenseRequiredException(string message)
            : base(message)
        {
        }
    }
}
