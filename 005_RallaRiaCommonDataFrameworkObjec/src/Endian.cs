namespace RallaRia.CommonDataFramework.ObjectModel.Utilities
{
    /// <summary>
    /// A byte order.
    /// </summary>
    public enum Endian
    {
        Little,
        Big
    }
}
