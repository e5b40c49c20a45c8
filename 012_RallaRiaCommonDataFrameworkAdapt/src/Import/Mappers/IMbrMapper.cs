/*
 * Contract that produces a setup-model MBR from an ADAPT polygon, a list of line strings, a
 * multipolygon or a bounding box.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using Polygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMbrMapper
    {
        MBR Map(Polygon polygon);
        MBR Map(List<LineString> lineStrings);
        MBR Map(MultiPolygon multiPolygon);
        MBR Map(BoundingBox boundingBox);
    }
}
