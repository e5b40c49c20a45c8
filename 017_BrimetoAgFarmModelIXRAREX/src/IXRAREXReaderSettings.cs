/*
 * Adds to the base Settings a switch for importing weather-station data, with a declared default
 * of true.
 */
using System.ComponentModel;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    internal class IXRAREXReaderSettings : Settings
    {
        [Description("Import Weather Station data")]
        [DefaultValue(true)]
        public bool EnableWeatherStationImport { get; set; }
    }
}
