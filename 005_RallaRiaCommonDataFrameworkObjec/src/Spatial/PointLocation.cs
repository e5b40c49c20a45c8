namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// A corner of a raster cell.
    /// </summary>
    public enum PointLocation
    {
        NW,
        NE,
        SW,
        SE
    }
}
