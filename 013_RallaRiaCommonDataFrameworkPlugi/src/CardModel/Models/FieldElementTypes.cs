/*
 * Holds three enums that classify field elements: the geometry kind, the flag kind, and whether a
 * boundary is exterior, interior, driven or offset-generated headland.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public enum GeometryType
    {
        Point,
        Line,
        Polygon,
        MultiPolygon,
        RasterGrid
    }
    public enum FlagType
    {
        Point,
        Line,
        Area
    }
    public enum BoundaryType
    {
        DrivenExteriorHeadland,
        DrivenInteriorHeadland,
        Exterior,
        Interior,
        OffsetGeneratedExteriorHeadland,
        OffsetGeneratedInteriorHeadland
    }
}
