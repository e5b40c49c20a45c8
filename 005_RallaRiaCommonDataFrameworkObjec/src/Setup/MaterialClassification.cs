namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The physical form of a product.
    /// </summary>
    public enum MaterialClassification
    {
        Unknown,
        Dry,
        Solid,
        Liquid,
        Gas,
        Gaseous
    }
}
