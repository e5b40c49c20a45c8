namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A kind of chemical or fertilizer.
    /// </summary>
    public class ProductType : UniqueReferenceEntity
    {

    }
}
