namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A fertilizer product.
    /// </summary>
    public class Fertilizer : EpaProduct
    {
        public ProductType FertilizerType { get; set; }
    }
}
