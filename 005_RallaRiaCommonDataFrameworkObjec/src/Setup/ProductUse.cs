namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The product an operation uses.
    /// </summary>
    public class ProductUse
    {
        public Product Product { get; set; }

        public ProductInfo ProductInfo { get; set; }
    }
}
