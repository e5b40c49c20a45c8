/*
 * Converts framework points to shape points, with longitude as X and latitude as Y.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using CdfPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class PointMapper : IPointMapper
    {
        public List<Point> Map(List<CdfPoint> cdfPoints)
        {
            // Keeps list length and order. Null items become null points.
            return cdfPoints.Select(Map).ToList();
        }

        public Point Map(CdfPoint cdfPoint)
        {
            return cdfPoint == null ? null : new Point {X = cdfPoint.Longitude, Y = cdfPoint.Latitude};
        }
    }
}
