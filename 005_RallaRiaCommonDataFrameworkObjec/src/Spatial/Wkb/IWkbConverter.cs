namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    /// <summary>
    /// Converts a shape to and from well-known binary (WKB).
    /// </summary>
    public interface IWkbConverter<T>
    {
        byte[] ToWkb(T value);

        T FromWkb(byte[] wkb);
    }
}
