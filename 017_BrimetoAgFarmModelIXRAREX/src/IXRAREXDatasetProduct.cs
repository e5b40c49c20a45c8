namespace Brimeto.Ag.FarmModel.IXRAREX
{
    /// <summary>
    /// A POCO for an dataset's product association.
    /// </summary>
    internal class IXRAREXDatasetProduct
    {
        /// <summary>
        /// A product together with the sensor uses that carry its rate, target rate and seed
        /// spacing within a dataset.
        /// </summary>
        public Product Product { get; set; }
        public SensorUse RateSensorUse { get; set; }
        public SensorUse TargetRateSensorUse { get; set; }
        public SensorUse SeedSpacingSensorUse { get; set; }
        public bool HasSubSections { get; set; }
    }
}
