/*
 * Declares the export contract that combines a list of framework Geometry objects into a single
 * ADAPT MultiPolygon.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ISpatialDataMapper
    {
        MultiPolygon Map(List<Geometry> geometryCollection);
    }
}
