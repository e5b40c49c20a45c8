/*
 * Converts a list of geometries into one MultiPolygon, with one polygon for each geometry. Each
 * polygon takes its source's first exterior ring and all of its interior rings. The linear ring
 * mapper does the ring conversion, and the parameterless constructor supplies a default one.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Polygon = RallaRia.CommonDataFramework.ObjectModel.Setup.Polygon;
using Shapes = AgGateway.ADAPT.ApplicationDataModel.Shapes;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class SpatialDataMapper : ISpatialDataMapper
    {
        private readonly ILinearRingMapper _linearRingMapper;

        public SpatialDataMapper() : this(new LinearRingMapper())
        {
        }

        public SpatialDataMapper(ILinearRingMapper linearRingMapper)
        {
            _linearRingMapper = linearRingMapper;
        }

        public MultiPolygon Map(List<Geometry> geometryCollection)
        {
            // The result is created up front, so a null list gives an empty MultiPolygon rather
            // than null.
            var multiPoly = new MultiPolygon {Polygons = new List<Shapes.Polygon>()};

            if (geometryCollection == null)
            {
                return multiPoly;
            }

            foreach (var geometry in geometryCollection)
            {
                // This is a direct cast, so a shape that is not a Polygon throws
                // InvalidCastException.
                var shape = (Polygon)geometry.Shape;
                // Only the first exterior ring is kept, and any further exteriors are dropped. All
                // interiors go to this one polygon. A null Exteriors or Interiors collection
                // leaves that ring field null.
                var adaptPoly = new Shapes.Polygon
                {
                    ExteriorRing = shape.Exteriors != null ? _linearRingMapper.Map(shape.Exteriors.FirstOrDefault()) : null,
                    InteriorRings = shape.Interiors != null ? _linearRingMapper.Map(shape.Interiors) : null
                };

                // The shape's Id is copied only when it is present.
                if (shape.Id != null)
                {
                    adaptPoly.Id = shape.Id.Value;
                }

                multiPoly.Polygons.Add(adaptPoly);
            }

            return multiPoly;
        }
    }
}
