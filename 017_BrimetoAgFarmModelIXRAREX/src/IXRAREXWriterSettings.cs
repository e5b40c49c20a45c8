/*
 * Export settings for the IXRAREX writer: rasterization setups for prescription and variety-map
 * grids, each defaulting to RasterizationSetup.GetDefault, and a flag, false by default, that
 * exports prescriptions as grids.
 */
using System.ComponentModel; // For description attributes, etc.

using Brimeto.Ag.FarmModel.Rasterization;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    class IXRAREXWriterSettings : Settings
    {
        [Description("Prescription Grid Setup")]
        [StaticDefaultValue(typeof(RasterizationSetup), "GetDefault")]
        public RasterizationSetup RxGridSetup { get; set; }

        [Description("Export prescriptions as grids")]
        [DefaultValue(false)]
        public bool ExportRxAsGrids { get; set; }

        [Description("Variety Map Grid Setup")]
        [StaticDefaultValue(typeof(RasterizationSetup), "GetDefault")]
        public RasterizationSetup VarietyGridSetup { get; set; }
    }
}
