/*
 * Maps an ADAPT shape type onto the setup model's GeometryType.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Converters
{
    public static class ShapeTypeConverter
    {
        public static GeometryType ConvertShapeType(ShapeTypeEnum type)
        {
            switch (type)
            {
                case ShapeTypeEnum.Point:
                    return GeometryType.Point;
                case ShapeTypeEnum.LineString:
                    return GeometryType.Line;
                case ShapeTypeEnum.Polygon:
                    // Polygon maps to Multi, while MultiLineString collapses into Line together
                    // with LineString.
                    return GeometryType.Multi;
                case ShapeTypeEnum.MultiLineString:
                    return GeometryType.Line;
                case ShapeTypeEnum.LinearRing:
                // LinearRing, MultiPolygon and any unlisted value all give NotApplicable.
                case ShapeTypeEnum.MultiPolygon:
                    return GeometryType.NotApplicable;
                default:
                    return GeometryType.NotApplicable;
            }
        }
    }
}
