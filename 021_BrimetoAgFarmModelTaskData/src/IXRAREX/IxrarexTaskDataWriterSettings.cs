/*
 * Export options whose defaults are shown by attributes. IsoVersion defaults to Version4. RxFormat
 * is fixed at RxFormatGridType2 by its getter, while ExternalFiles and the other options stay
 * settable.
 */
using System.ComponentModel;
using Brimeto.Ag.FarmModel.Rasterization;

namespace Brimeto.Ag.FarmModel.TaskData.IXRAREX
{
    /// <summary>
    /// Export settings for writing task files to IXRAREX machines.
    /// </summary>
    internal class IxrarexTaskDataWriterSettings : Settings, ITaskDataWriterSettings
    {
        [Description("ISOXML Version")]
        [DefaultValue(IsoVersionMajorType.Version4)]
        public IsoVersionMajorType IsoVersion { get; set; }

        [Description("Prescription Format")]
        [DefaultValue(RxFormat.RxFormatGridType2)]
        public RxFormat RxFormat => RxFormat.RxFormatGridType2;

        [Description("ISO Compliant")]
        [DefaultValue(true)]
        public bool IsoCompliant { get; set; }

        [Description("Merge with existing files")]
        [DefaultValue(false)]
        public bool Merge { get; set; }

        [Description("Use external files")]
        [DefaultValue(false)]
        public bool ExternalFiles { get; set; }

        [Description("Export obstacles")]
        [DefaultValue(true)]
        public bool ExportObstacles { get; set; }

        [Description("Export machines")]
        [DefaultValue(false)]
        public bool ExportMachines { get; set; }

        /// <summary>
        /// The grid default is built by RasterizationSetup.GetDefault, as named in the attribute.
        /// </summary>
        [Description("Grid Setup")]
        [StaticDefaultValue(typeof(RasterizationSetup), "GetDefault")]
        public RasterizationSetup RasterizationSetup { get; set; }
    }
}
