using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    /// <summary>
    /// The WKB geometry type codes.
    /// </summary>
    public enum WkbGeometryType
    {
        Point = 1,
        LineString = 2,
        Polygon = 3,
        Multipoint = 4,
        GeometryCollection = 7
    }
}
