namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    /// <summary>
    /// The byte order flag that starts every WKB geometry.
    /// </summary>
    public enum WkbByteOrder
    {
        BigEndian = 0,
        LittleEndian = 1
    }
}
