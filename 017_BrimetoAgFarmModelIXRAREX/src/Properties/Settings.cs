/*
 * Gives read-only application-scoped limits through one shared instance. Each getter looks up its
 * value by a string key in the base settings store and casts it, so the key must match the
 * property name and the stored type must match the cast.
 */
namespace Brimeto.Ag.FarmModel.IXRAREX.Properties
{
    /// <summary>
    /// The application settings of the writer; their defaults ship with the settings and an
    /// application configuration file may override them.
    /// </summary>
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
    {
        /// <summary>
        /// Created once per application domain; Synchronized wraps it so reads from several threads
        /// go through a lock.
        /// </summary>
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public int MaxNumberOfRxGridCells
        {
            // Unboxing cast: the stored value must be a boxed int, or the read throws
            // InvalidCastException.
            get { return ((int)(this["MaxNumberOfRxGridCells"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("4.572")]
        public double MinVarietyGridSize
        {
            // Unboxes as double, so the default text "4.572" must parse as a double.
            get { return ((double)(this["MinVarietyGridSize"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("10000")]
        public int MaxNumberOfVarietyGridCells
        {
            get { return ((int)(this["MaxNumberOfVarietyGridCells"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("500")]
        public int MaxNumberOfRxPolygons
        {
            get { return ((int)(this["MaxNumberOfRxPolygons"])); }
        }
    }
}
