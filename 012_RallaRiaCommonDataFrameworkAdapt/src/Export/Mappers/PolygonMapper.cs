/*
 * Converts a polygon with many exterior and interior rings into a MultiPolygon. Each exterior ring
 * becomes one polygon. An interior ring goes under an exterior ring when the ring calculator says
 * the exterior contains it. The linear ring mapper turns rings of points into rings. Both
 * collaborators come in through the constructor, and the parameterless constructor supplies
 * default ones.
 */
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial;
using System.Collections.Generic;
using System.Linq;
using MultiPoint = RallaRia.CommonDataFramework.ObjectModel.Setup.MultiPoint;
using Polygon = RallaRia.CommonDataFramework.ObjectModel.Setup.Polygon;
using Shapes = AgGateway.ADAPT.ApplicationDataModel.Shapes;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class PolygonMapper : IPolygonMapper
    {
        private readonly ILinearRingMapper _linearRingMapper;
        private readonly IRingCalculator _ringCalculator;

        public PolygonMapper()
            : this(new LinearRingMapper(), new RingCalculator())
        {
        }

        public PolygonMapper(ILinearRingMapper linearRingMapper, IRingCalculator ringCalculator)
        {
            _linearRingMapper = linearRingMapper;
            _ringCalculator = ringCalculator;
        }

        /// <summary>
        /// Only a single-item geometry list is expected. SingleOrDefault throws if there is more
        /// than one item. A null or empty list gives null. A shape that is not a Polygon becomes
        /// null through `as`, so the result is also null.
        /// </summary>
        public MultiPolygon Map(List<Geometry> geometryCollection)
        {
            if (geometryCollection == null)
            {
                return null;
            }

            var geometry = geometryCollection.SingleOrDefault();

            if (geometry == null)
            {
                return null;
            }

            return Map(geometry.Shape as Polygon);
        }

        public MultiPolygon Map(Polygon polygon)
        {
            if (polygon == null)
            {
                return null;
            }

            // An interior ring is tested against every exterior ring. An interior contained by two
            // exteriors is added to both polygons.
            var adaptPolygon = new MultiPolygon { Polygons = new List<Shapes.Polygon>() };

            foreach (var exterior in polygon.Exteriors)
            {
                var tempPoly = new Shapes.Polygon
                {
                    ExteriorRing = _linearRingMapper.Map(exterior),
                    InteriorRings = _linearRingMapper.Map(FindInteriorRings(exterior, polygon.Interiors))
                };

                adaptPolygon.Polygons.Add(tempPoly);
            }

            // The Id is copied only when the source polygon has one. Otherwise the MultiPolygon
            // keeps its default Id.
            if (polygon.Id != null)
            {
                adaptPolygon.Id = polygon.Id.Value;
            }

            return adaptPolygon;
        }

        private List<MultiPoint> FindInteriorRings(MultiPoint exterior, IEnumerable<MultiPoint> interiors)
        {
            var foundInteriors = new List<MultiPoint>();

            // Returns an empty list rather than null when there are no interiors. This way the
            // ring mapper always gets a list.
            if (interiors == null)
            {
                return foundInteriors;
            }

            foreach (var interior in interiors)
            {
                if (_ringCalculator.DoesExteriorContainInterior(exterior, interior))
                {
                    foundInteriors.Add(interior);
                }
            }

            return foundInteriors;
        }
    }
}
