/*
 * Converts an ADAPT point into a RallaRia spatial location. The coordinates are delegated to the
 * point mapper, an elevation is added only when the point has a Z value, and the heading is always
 * zero arc degrees.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class LocationMapper : ILocationMapper
    {
        private readonly IPointMapper _pointMapper;

        public LocationMapper()
            : this(new PointMapper())
        {
        }

        public LocationMapper(IPointMapper pointMapper)
        {
            _pointMapper = pointMapper;
        }

        public SpatialLocation Map(Point point)
        {
            if (point == null)
            {
                return null;
            }

            VariableNumber elevation = null;
            // Without a Z value, Elevation stays null. With one, Z is taken in metres and the
            // elevation is given millimetres as its target unit.
            if (point.Z.HasValue)
            {
                elevation = new VariableNumber(
                    RepresentationInstanceList.vrElevation,
                    UnitSystemManager.Instance.UnitOfMeasures["m"],
                    Convert.ToDouble(point.Z));
                elevation.SetTarget(UnitSystemManager.Instance.UnitOfMeasures["mm"]);
            }

            // Heading is set to zero arc degrees for every point, since nothing in the input is
            // used for it.
            return new SpatialLocation
            {
                Point = _pointMapper.Map(point),
                Elevation = elevation,
                Heading = new VariableNumber(
                    RepresentationInstanceList.vrHeading,
                    UnitSystemManager.Instance.UnitOfMeasures["arcdeg"],
                    0)
            };
        }
    }
}
