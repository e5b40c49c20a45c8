namespace RallaRia.CommonDataFramework.ObjectModel
{
    /// <summary>
    /// Delays and switches applied to logged equipment data while it is imported.
    /// </summary>
    public class EquipmentDynamicsSettings
    {
        /// <summary>
        /// A new copy with no delays and both switches off.
        /// </summary>
        public static EquipmentDynamicsSettings DefaultSettings
        {
            get { return new EquipmentDynamicsSettings(); }
        }

        public bool ApplyLatency { get; set; }

        public bool DisperseYield { get; set; }

        public double ForageMoistureDelay { get; set; }

        public double ForageYieldDelay { get; set; }

        public double HarvestMoistureDelay { get; set; }

        public double HarvestYieldDelay { get; set; }

        public double RecordingOffTransitionDelay { get; set; }

        public double RecordingOnTransitionDelay { get; set; }

        public double SugarGoToMarketDelay { get; set; }
    }
}
