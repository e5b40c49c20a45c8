using System;
using System.ComponentModel;

namespace Brimeto.Ag.FarmModel.CombineDynamics
{
    /// <summary>
    /// CombineDynamicsSetup is the settings container to be sent to the CombineDynamicsHandler.
    /// </summary>
    [Description("Combine Dynamics Setup")]
    public class CombineDynamicsSetup : Settings
    {
        /// <summary>
        /// Flag if the GPS properties are to be overwritten with the CombineDynamicsStartStopQuality if they exist.
        /// </summary>
        [DefaultValue(false)]
        public bool Override { get; set; }
        /// <summary>
        /// Time (in seconds) after the header engages during which samples are marked as start of pass and not harvesting.
        /// Handles the situation when the combine senses crop beyond the auger, but it takes a certain amount of time to reach the GPS antenna.
        /// </summary>
        [DefaultValue(0.0)]
        public double StartDelay { get; set; }
        /// <summary>
        /// Time (in seconds) before the header disengages during which samples are marked as end of pass and not harvesting.
        /// Handles the situation when the combine stops sensing crop beyond the auger, but takes a certain amount of time for it to clear the machine.
        /// </summary>
        [DefaultValue(0.0)]
        public double StopDelay { get; set; }
        /// <summary>
        /// Time offset (in seconds) until harvest impact sensor sees the wave (replaces a sample yield and moisture with the value measured this much later).
        /// Handles the delay between impact of the sensor and the yield reaching the GPS antenna.
        /// </summary>
        [DefaultValue(0.0)]
        public double YieldDelay { get; set; }
        /// <summary>
        /// Minimum harvest value (drop harvest value below this minimum)
        /// </summary>
        [DefaultValue(0.0)]
        public double MinimumHarvestValue { get; set; }
        /// <summary>
        /// Maximum harvest value (drop harvest value above this maximum)
        /// </summary>
        [DefaultValue(Double.MaxValue)]
        public double MaximumHarvestValue { get; set; }

        /// <summary>
        /// Returns an instance whose properties hold their DefaultValue attributes' values, which
        /// the Settings constructor assigns.
        /// </summary>
        public static CombineDynamicsSetup GetDefault()
        {
            return new CombineDynamicsSetup();
        }

    }
}
