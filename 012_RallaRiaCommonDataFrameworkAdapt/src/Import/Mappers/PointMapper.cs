/*
 * Converts ADAPT shape points into the framework's Point type one by one, copying X and Y
 * unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using Point = RallaRia.CommonDataFramework.ObjectModel.Setup.Point;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class PointMapper : IPointMapper
    {
        /// <summary>
        /// A null element yields a null entry in the result, keeping the output the same length and
        /// order as the input.
        /// </summary>
        public List<Point> Map(List<AgGateway.ADAPT.ApplicationDataModel.Shapes.Point> points)
        {
            return points.Select(Map).ToList();
        }

        public Point Map(AgGateway.ADAPT.ApplicationDataModel.Shapes.Point point)
        {
            if (point == null)
            {
                return null;
            }
            return new Point(point.X, point.Y);
        }
    }
}
