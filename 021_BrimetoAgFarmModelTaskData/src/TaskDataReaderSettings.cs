using System.ComponentModel;
using Brimeto.Ag.FarmModel.CombineDynamics;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// Manages the settings for the TaskData reader.
    /// </summary>
    public class TaskDataReaderSettings : Settings
    {
        /// <summary>
        /// Gets or sets the CombineDyanamics setup.
        /// </summary>
        [DescriptionAttribute("Combine Dynamics")]
        [StaticDefaultValue(typeof(CombineDynamicsSetup), "GetDefault")]
        public CombineDynamicsSetup CombineDynamicsSetup { get; set; }

        /// <summary>
        /// Gets or sets whether to use the ISOXML header in-line offset value.
        /// </summary>
        [Description("Apply fore/aft offset")]
        [DefaultValue(true)]
        public bool ApplyInLineOffset { get; set; }
    }
}
