namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The kind of shape a geometry holds.
    /// </summary>
    public enum GeometryType
    {
        NotApplicable,
        Point,
        Line,
        MultiPoint,
        Polygon,
        Multi,
        RasterGrid
    }
}
