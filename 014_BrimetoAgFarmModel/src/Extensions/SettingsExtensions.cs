using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Brimeto.Ag.FarmModel.Extensions
{
    /// <summary>
    /// Methods to read settings.
    /// </summary>
    public static class SettingsExtensions
    {
        /// <summary>
        /// Returns a List of PropertyInfo objects from the class implementing Settings.
        /// </summary>
        /// <param name="settings">Instance of the Settings object</param>
        /// <returns></returns>
        public static IList<PropertyInfo> GetProperties(this Settings settings)
        {
            // Public instance properties only, inherited ones included. Reflection does not
            // promise any particular order.
            return new List<PropertyInfo>(settings.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance));
        }
    }
}
