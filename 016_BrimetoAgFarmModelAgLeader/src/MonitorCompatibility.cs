/*
 * Lists monitor families and generations, each tagged with a DescriptionAttribute label readable
 * through reflection; Unknown is 0 and therefore the default.
 */
using System.ComponentModel;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    internal enum MonitorCompatibility
    {
        [Description("Unknown")]
        Unknown = 0,
        [Description("Integra v1")]
        Integra_V1 = 1,
        [Description("Integra v2")]
        Integra_V2 = 2,
        [Description("Integra v3")]
        Integra_V3 = 3,
        [Description("Integra v4")]
        Integra_V4 = 4,
        [Description("Integra v5")]
        Integra_V5 = 5,
        [Description("Integra v6")]
        Integra_V6 = 6,

        /// <summary>
        /// InCommand starts at 20 and skips 22 and 24, so a value cannot be computed from the
        /// generation number.
        /// </summary>
        [Description("InCommand v1")]
        InCommand_V1 = 20,
        [Description("InCommand v2")]
        InCommand_V2 = 21,
        [Description("InCommand v3")]
        InCommand_V3 = 23,
        [Description("InCommand v4")]
        InCommand_V4 = 25
    }
}
