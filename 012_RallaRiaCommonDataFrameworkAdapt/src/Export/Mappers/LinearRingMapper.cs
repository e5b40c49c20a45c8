/*
 * Converts setup multi-point geometry into ADAPT linear rings, one ring per input, and hands the
 * point conversion to an injected point mapper. The list overload sends each element through the
 * single-item overload, so ring order matches input order.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class LinearRingMapper : ILinearRingMapper
    {
        private readonly IPointMapper _pointMapper;

        public LinearRingMapper() : this(new PointMapper())
        {
        }

        public LinearRingMapper(IPointMapper pointMapper)
        {
            _pointMapper = pointMapper;
        }

        public List<LinearRing> Map(List<MultiPoint> mulitPoints)
        {
            // A null list yields an empty list rather than null, so callers can iterate the result
            // directly.
            if (mulitPoints == null)
            {
                return new List<LinearRing>();
            }
            return mulitPoints.Select(Map).ToList();
        }

        public LinearRing Map(MultiPoint multiPoint)
        {
            var linearRing = new LinearRing
            {
                Points = _pointMapper.Map(multiPoint.Points)
            };

            if (multiPoint.Id != null)
            {
                linearRing.Id = multiPoint.Id.Value;
            }

            return linearRing;
        }
    }
}
