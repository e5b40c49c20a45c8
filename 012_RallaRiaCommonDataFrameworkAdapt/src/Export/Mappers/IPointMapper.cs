/*
 * Declares the export contract that converts framework Point objects into ADAPT Shapes Point
 * objects, singly or as a list.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using System.Collections.Generic;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IPointMapper
    {
        List<Point> Map(List<CDF.Point> cdfPoints);
        Point Map(CDF.Point cdfPoints);
    }
}
