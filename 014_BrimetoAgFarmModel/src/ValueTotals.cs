namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Class containing a reported and estimated total value
    /// </summary>
    public class ValueTotals
    {
        /// <summary>
        /// Reported is null when no value was reported. Estimated can be set only inside this
        /// assembly, by the summary totals.
        /// </summary>
        public double? Reported { get; set; }

        public double Estimated { get; internal set; }
    }
}
