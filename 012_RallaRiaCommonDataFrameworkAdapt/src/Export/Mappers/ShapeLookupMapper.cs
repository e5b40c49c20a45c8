/*
 * Wraps each setup geometry in an ADAPT shape lookup whose shape comes from the injected polygon
 * mapper, keeping input order. A null list gives an empty list.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class ShapeLookupMapper : IShapeLookupMapper
    {
        private readonly IPolygonMapper _polygonMapper;

        public ShapeLookupMapper() : this(new PolygonMapper())
        {
        }

        public ShapeLookupMapper(IPolygonMapper polygonMapper)
        {
            _polygonMapper = polygonMapper;
        }

        public List<ShapeLookup> Map(List<Geometry> geometry)
        {
            if (geometry == null)
            {
                return new List<ShapeLookup>();
            }

            return geometry.Select(Map).ToList();
        }

        private ShapeLookup Map(Geometry geometry)
        {
            // The as cast passes null to the polygon mapper whenever the geometry's shape is not a
            // Polygon.
            return new ShapeLookup
            {
                Shape = _polygonMapper.Map(geometry.Shape as Polygon)
            };
        }
    }
}
