using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Point = AgGateway.ADAPT.ApplicationDataModel.Shapes.Point;
using Polygon = AgGateway.ADAPT.ApplicationDataModel.Shapes.Polygon;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Turns a bounding rectangle in degrees into a closed rectangular ring: south-west, south-east,
    /// north-east, north-west and back to south-west, with longitude as X and latitude as Y.
    /// </summary>
    public class BoundingPolygonMapper : IBoundingPolygonMapper
    {
        /// <summary>
        /// A null rectangle, or one missing a side, gives null.
        /// </summary>
        public Polygon Map(MBR mbr)
        {
            if (mbr == null || mbr.North == null || mbr.South == null || mbr.East == null || mbr.West == null)
            {
                return null;
            }

            var north = mbr.North.SourceValue;
            var south = mbr.South.SourceValue;
            var east = mbr.East.SourceValue;
            var west = mbr.West.SourceValue;

            return new Polygon
            {
                ExteriorRing = new LinearRing
                {
                    Points = new List<Point>
                    {
                        new Point {X = west, Y = south},
                        new Point {X = east, Y = south},
                        new Point {X = east, Y = north},
                        new Point {X = west, Y = north},
                        new Point {X = west, Y = south}
                    }
                }
            };
        }

        public MultiPolygon MapMultiPolygon(MBR mbr)
        {
            var polygon = Map(mbr);
            return polygon == null ? null : new MultiPolygon {Polygons = new List<Polygon> {polygon}};
        }
    }
}
