namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A flagged point of interest.
    /// </summary>
    public class Flag : UniqueEntity
    {

    }
}
