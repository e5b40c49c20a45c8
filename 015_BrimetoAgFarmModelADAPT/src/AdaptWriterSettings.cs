/*
 * Writer settings built on the farm model Settings base: a profile name defaulting to "Default",
 * and a grid setup whose default attribute names RasterizationSetup's GetDefault.
 */
using System.ComponentModel;
using Brimeto.Ag.FarmModel.Rasterization;

namespace Brimeto.Ag.FarmModel.ADAPT
{
    public class AdaptWriterSettings : Brimeto.Ag.FarmModel.Settings
    {

        [Description("Profile Name")]
        [DefaultValue("Default")]
        public string ProfileName { get; set; }

        [Description("Grid Setup")]
        [StaticDefaultValue(typeof(RasterizationSetup), "GetDefault")]
        public RasterizationSetup RasterizationSetup { get; set; }

    }
}
