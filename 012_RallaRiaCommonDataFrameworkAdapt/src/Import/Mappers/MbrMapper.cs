/*
 * Computes a bounding rectangle (north, south, east and west) from ADAPT shapes: polygons, line
 * strings, multipolygons or an existing bounding box. Point-based inputs go through
 * GetMbrFromPoints, which takes the extremes of X as longitudes and of Y as latitudes, and every
 * edge is stored as a VariableNumber in arc degrees. A null or empty input yields null rather than
 * an empty rectangle.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using MBR = RallaRia.CommonDataFramework.ObjectModel.Setup.MBR;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class MbrMapper : IMbrMapper
    {
        /// <summary>
        /// Only the exterior ring is used, since interior rings lie inside it and cannot widen the
        /// rectangle.
        /// </summary>
        public MBR Map(Polygon polygon)
        {
            if (polygon == null || polygon.ExteriorRing == null || polygon.ExteriorRing.Points == null)
            {
                return null;
            }

            return GetMbrFromPoints(polygon.ExteriorRing.Points.ToList());
        }

        public MBR Map(List<LineString> lineStrings)
        {
            if (lineStrings == null)
            {
                return null;
            }

            // Line strings with null point lists are skipped, and the points of all remaining
            // strings are pooled into one rectangle.
            return GetMbrFromPoints(lineStrings.Where(s => s.Points != null).SelectMany(s => s.Points).ToList());
        }

        public MBR Map(MultiPolygon multiPolygon)
        {
            if (multiPolygon == null || multiPolygon.Polygons == null)
            {
                return null;
            }

            // Only the first polygon is measured; an empty polygon list gives FirstOrDefault null,
            // which the polygon overload turns into null.
            return Map(multiPolygon.Polygons.FirstOrDefault());
        }

        public MBR Map(BoundingBox boundingBox)
        {
            if (boundingBox == null)
            {
                return null;
            }

            // The maximum and minimum Y become north and south, and the minimum and maximum X
            // become west and east; each bound is read through two levels of Value.
            return new MBR
            {
                North = new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], boundingBox.MaxY.Value.Value),
                South = new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], boundingBox.MinY.Value.Value),
                West = new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], boundingBox.MinX.Value.Value),
                East = new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], boundingBox.MaxX.Value.Value),
            };
        }

        /// <summary>
        /// For points (10, 50) and (12, 48), north is 50, south 48, east 12 and west 10.
        /// </summary>
        private static MBR GetMbrFromPoints(List<Point> points)
        {
            var longitudes = points.Select(x => x.X).ToList();
            var latitudes = points.Select(x => x.Y).ToList();

            // Both lists come from the same points, so this returns null exactly when the point
            // list is empty, before Max and Min would throw on an empty sequence.
            if (!longitudes.Any() && !latitudes.Any())
            {
                return null;
            }

            return new MBR
            {
                North = new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], latitudes.Max()),
                South = new VariableNumber(RepresentationInstanceList.vrLatitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], latitudes.Min()),
                East = new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], longitudes.Max()),
                West = new VariableNumber(RepresentationInstanceList.vrLongitude, UnitSystemManager.Instance.UnitOfMeasures["arcdeg"], longitudes.Min()),
            };
        }
    }
}
