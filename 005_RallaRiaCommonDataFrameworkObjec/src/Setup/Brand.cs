namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The maker brand of a product.
    /// </summary>
    public class Brand : UniqueReferenceEntity
    {

    }
}
