using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Polygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Turns a minimum bounding rectangle into an exchange polygon.
    /// </summary>
    public interface IBoundingPolygonMapper
    {
        Polygon Map(MBR mbr);
        MultiPolygon MapMultiPolygon(MBR mbr);
    }
}
