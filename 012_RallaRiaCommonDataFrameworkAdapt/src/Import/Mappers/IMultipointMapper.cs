/*
 * Contract for turning ADAPT linear rings into setup-model MultiPoint objects, one ring or a list.
 * The optional GpsSource defaults to null.
 */
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IMultipointMapper
    {
        List<ObjectModel.Setup.MultiPoint> Map(List<LinearRing> linearRings, GpsSource gpsSource = null);
        ObjectModel.Setup.MultiPoint Map(LinearRing linearRing, GpsSource gpsSource = null);
    }
}
