/*
 * Declares the export contract that builds an ADAPT MultiPolygon either from one framework Polygon
 * or from a list of Geometry objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using System.Collections.Generic;
using CommonSetup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IPolygonMapper
    {
        MultiPolygon Map(CommonSetup.Polygon polygon);
        MultiPolygon Map(List<CommonSetup.Geometry> geometryCollection);
    }
}
