/*
 * Declares the export contract that turns framework MultiPoint objects into ADAPT LinearRing
 * shapes, either one at a time or as a list.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface ILinearRingMapper
    {
        List<LinearRing> Map(List<MultiPoint> mulitPoints);
        LinearRing Map(MultiPoint multiPoint);
    }
}
