// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Shapes
{
    /// <summary>
    /// The kind of shape.
    /// </summary>
    public enum ShapeTypeEnum
    {
        Point,
        LineString,
        LinearRing,
        Polygon,
        MultiLineString,
        MultiPolygon
    }
}
