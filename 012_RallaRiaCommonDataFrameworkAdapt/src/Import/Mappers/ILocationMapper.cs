/*
 * Contract that turns one ADAPT shape Point into a SpatialLocation.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ILocationMapper
    {
        SpatialLocation Map(Point point);
    }
}
