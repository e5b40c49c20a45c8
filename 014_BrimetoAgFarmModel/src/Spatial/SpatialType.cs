/*
 * Names geometry kinds, from single points to multi-part shapes and collections.
 */
namespace Brimeto.Ag.FarmModel.Spatial
{
    public enum SpatialType
    {
        Unknown,

        Point,

        Line,

        Polygon,

        MultiPoint,

        MultiLine,

        MultiPolygon,

        Collection
    }
}
