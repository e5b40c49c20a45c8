/*
 * Provides the VarioDoc writer options as a Settings subclass that implements
 * ITaskDataWriterSettings. Each property carries a Description label and a declared default; the
 * grid setup default is named through StaticDefaultValue as RasterizationSetup's GetDefault
 * method.
 */
using System.ComponentModel;
using Brimeto.Ag.FarmModel.Rasterization;

namespace Brimeto.Ag.FarmModel.TaskData.WELVEDEX
{
    internal class VarioDocTaskDataWriterSettings : Settings, ITaskDataWriterSettings
    {
        /// <summary>
        /// IsoVersion and RxFormat are settable, with Version3 and RxFormatGridType2 as their
        /// declared defaults.
        /// </summary>
        [Description("ISOXML Version")]
        [DefaultValue(IsoVersionMajorType.Version3)]
        public IsoVersionMajorType IsoVersion
        {
            get;
            set;
        }
        [Description("Prescription Format")]
        [DefaultValue(RxFormat.RxFormatGridType2)]
        public RxFormat RxFormat
        {
            get;
            set;
        }
        /// <summary>
        /// IsoCompliant has no setter and its getter returns true, so the option cannot be turned
        /// off and its DefaultValue(true) is the only value it takes.
        /// </summary>
        [Description("ISO Compliant")]
        [DefaultValue(true)]
        public bool IsoCompliant
        {
            get
            {
                return true;
            }
        }
        [Description("Merge with existing files")]
        [DefaultValue(false)]
        public bool Merge
        {
            get;
            set;
        }
        [Description("Use external files")]
        [DefaultValue(false)]
        public bool ExternalFiles
        {
            get;
            set;
        }
        [Description("Export obstacles")]
        [DefaultValue(true)]
        public bool ExportObstacles
        {
            get;
            set;
        }
        [Description("Export machines")]
        [DefaultValue(false)]
        public bool ExportMachines
        {
            get;
            set;
        }
        [Description("Grid Setup")]
        [StaticDefaultValue(typeof(RasterizationSetup), "GetDefault")]
        public RasterizationSetup RasterizationSetup
        {
            get;
            set;
        }
    }
}
