namespace Brimeto.Ag.FarmModel.Shared.ShapeFile
{
    /// <summary>
    /// Shapefile shape types, with the type codes stored in the file header and in each record.
    /// </summary>
    public enum ShapeType
    {
        Null = 0,
        Point = 1,
        PolyLine = 3,
        Polygon = 5,
        MultiPoint = 8,
        PointZ = 11,
        PolyLineZ = 13,
        PolygonZ = 15,
        MultiPointZ = 18,
        PointM = 21,
        PolyLineM = 23,
        PolygonM = 25,
        MultiPointM = 28
    }
}
