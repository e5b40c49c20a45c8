namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A grower.
    /// </summary>
    public class Client : UniqueEntity
    {

    }
}
