namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Running totals for a session or task; a null total means no sample supplied that value.
    /// </summary>
    public class HarvestStats
    {
        public double? Area { get; set; }

        public double? WetMass { get; set; }

        public double? DryMass { get; set; }

        /// <summary>
        /// Moisture holds the sum of moisture times wet mass, so this is the mass-weighted average.
        /// It is divided by MoistureWetMass, the wet mass of those samples alone, so mass logged
        /// without a moisture reading is left out.
        /// Example: 20 at 100 and 10 at 300 gives 5000/400 = 12.5.
        /// </summary>
        public double? AverageMoisture
        {
            get
            {
                return Moisture.HasValue && MoistureWetMass.HasValue && MoistureWetMass.Value != 0
                    ? Moisture / MoistureWetMass : null;
            }
        }

        internal double? Moisture { get; set; }

        internal double? MoistureWetMass { get; set; }
    }
}
