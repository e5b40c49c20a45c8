/*
 * Holds the options for writing task data: ISOXML major version, prescription format, ISO
 * compliance, merging, external files, exporting obstacles and machines, and the grid setup. Each
 * option carries a Description text and a declared default. The grid setup's default is named
 * through StaticDefaultValue as RasterizationSetup.GetDefault instead of a constant.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Brimeto.Ag.FarmModel.Rasterization;

namespace Brimeto.Ag.FarmModel.TaskData
{   
    internal class TaskDataWriterSettings : Settings, ITaskDataWriterSettings
    {
        [Description("ISOXML Version")]
        [DefaultValue(IsoVersionMajorType.Version3)]
        public IsoVersionMajorType IsoVersion { get; set; }

        [Description("Prescription Format")]
        [DefaultValue(RxFormat.RxFormatGridType2)]
        public RxFormat RxFormat { get; set; }

        /// <summary>
        /// DefaultValue only records a default in metadata and does not assign the property itself;
        /// these values take effect only where something reads the attributes.
        /// </summary>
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

        [Description("Grid Setup")]
        [StaticDefaultValue(typeof(RasterizationSetup), "GetDefault")]
        public RasterizationSetup RasterizationSetup { get; set; }
    }
}
