/*
 * Export options for writing task files, each with a description and default given by attributes.
 * ExternalFiles is fixed at false by its getter, while every other option is a settable property.
 */
using System.ComponentModel;
using Brimeto.Ag.FarmModel.Rasterization;

namespace Brimeto.Ag.FarmModel.TaskData.Claas
{
    internal class Cebis2TaskDataWriterSetings : Settings, ITaskDataWriterSettings
    {
        [Description("ISOXML Version")]
        [DefaultValue(IsoVersionMajorType.Version3)]
        public IsoVersionMajorType IsoVersion { get; set; }

        [Description("Prescription Format")]
        [DefaultValue(RxFormat.RxFormatGridType2)]
        public RxFormat RxFormat { get; set; }

        [Description("ISO Compliant")]
        [DefaultValue(true)]
        public bool IsoCompliant { get; set; }

        [Description("Merge with existing files")]
        [DefaultValue(false)]
        public bool Merge { get; set; }

        /// <summary>
        /// The getter always returns false, so the attribute default only describes it and the
        /// value cannot be changed.
        /// </summary>
        [Description("Use external files")]
        [DefaultValue(false)]
        public bool ExternalFiles => false;

        [Description("Export obstacles")]
        [DefaultValue(true)]
        public bool ExportObstacles { get; set; }

        [Description("Export machines")]
        [DefaultValue(false)]
        public bool ExportMachines { get; set; }

        /// <summary>
        /// The grid default is not a constant; it comes from the static GetDefault method named in
        /// the attribute.
        /// </summary>
        [Description("Grid Setup")]
        [StaticDefaultValue(typeof(RasterizationSetup), "GetDefault")]
        public RasterizationSetup RasterizationSetup { get; set; }
    }
}
