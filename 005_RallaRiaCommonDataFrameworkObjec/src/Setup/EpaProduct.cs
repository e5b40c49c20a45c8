namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A product with a registration number and a material form.
    /// </summary>
    public class EpaProduct : Product
    {
        public string EpaRegistrationNumber { get; set; }

        public MaterialClassification? MaterialClassification { get; set; }

        public bool MaterialClassificationSpecified { get; set; }
    }
}
