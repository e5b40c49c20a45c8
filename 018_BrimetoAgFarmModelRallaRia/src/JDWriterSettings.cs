/*
 * Editable settings holding a profile name and grid setup, exposed read-only to consumers through
 * IJDWriterSettings.
 */
namespace Brimeto.Ag.FarmModel.RallaRia
{
    using System.ComponentModel;

    using Brimeto.Ag.FarmModel.Rasterization;

    internal class JDWriterSettings :
        Settings,
        IJDWriterSettings
    {
        [Description("Profile Name"), DefaultValue("Default")]
        public string ProfileName { get; set; }

        /// <summary>
        /// Attribute arguments must be compile-time constants, so the default grid is named by type
        /// and the GetDefault member.
        /// </summary>
        [Description("Grid Setup"),
        StaticDefaultValue(typeof(RasterizationSetup), "GetDefault")]
        public RasterizationSetup RasterizationSetup { get; set; }
    }
}
