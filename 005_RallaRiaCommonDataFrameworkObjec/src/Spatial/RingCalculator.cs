/*
 * Decides whether points lie inside or on a polygon ring by working in UTM coordinates. The
 * geographic overloads convert the point and ring with ToUtmPoint and pass them to the UTM
 * overloads. Both UTM tests first reject points outside the ring's LowPoint/HighPoint bounding
 * box. The inside test then counts crossings of a ray cast due east, and the on-ring test checks
 * consecutive vertex pairs for collinearity. Containment of one ring by another applies the inside
 * test to every interior point, and the edge walks expect a closed list whose last entry repeats
 * the first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class RingCalculator : IRingCalculator
    {
        /// <summary>
        /// Northing difference below which a vertex counts as lying on the ray's line; only
        /// PointLiesDueEast uses it.
        /// </summary>
        private const double Tolerance = 0.0000000000005;
        /// <summary>
        /// Largest cross-product magnitude that IsPointOnLine still accepts as collinear; it is
        /// measured in squared coordinate units, not as a distance.
        /// </summary>
        private const double Epsilon = 0.00001;

        public bool DoesExteriorContainInterior(MultiPoint exterior, MultiPoint interior)
        {
            // LINQ All returns true for an interior with no points; otherwise each point goes
            // through the bounding-box and ray test.
            return interior.Points.All(p => IsPointInsideRing(p, exterior));
        }

        public bool DoesExteriorContainInterior(UtmMultipoint exterior, UtmMultipoint interior)
        {
            return interior.Points.All(p => IsPointInsideRing(p, exterior));
        }

        public bool IsPointInsideRing(Point point, MultiPoint ring)
        {
            var utmPoint = point.ToUtmPoint();
            // Each vertex is converted, and the new UtmMultipoint computes the bounding box that
            // the UTM overload checks first.
            var utmPoints = ring.Points.Select(p => p.ToUtmPoint());
            return IsPointInsideRing(utmPoint, new UtmMultipoint(utmPoints.ToList()));
        }

        public bool IsPointInsideRing(UtmPoint utmPoint, UtmMultipoint utmRing)
        {
            // Points on the box boundary pass this check; only points strictly outside the box
            // skip the ray cast.
            if (utmPoint.Easting < utmRing.LowPoint.Easting ||
                utmPoint.Easting > utmRing.HighPoint.Easting ||
                utmPoint.Northing < utmRing.LowPoint.Northing ||
                utmPoint.Northing > utmRing.HighPoint.Northing)
            {
                return false;
            }

            var crossings = CastRayEastFromPoint(utmPoint, utmRing.Points);
            // Example: a point in the middle of a square meets only the square's east edge, so it
            // gets one crossing.
            return crossings % 2 == 1; // odd number of crossings means inside.
        }

        public bool IsPointOnRing(Point point, MultiPoint ring)
        {
            var utmPoint = point.ToUtmPoint();
            var utmPoints = ring.Points.Select(p => p.ToUtmPoint()).ToList();
            return IsPointOnRing(utmPoint, new UtmMultipoint(utmPoints));
        }

        public bool IsPointOnRing(UtmPoint utmPoint, UtmMultipoint utmRing)
        {
            if (utmPoint.Easting < utmRing.LowPoint.Easting ||
                utmPoint.Easting > utmRing.HighPoint.Easting ||
                utmPoint.Northing < utmRing.LowPoint.Northing ||
                utmPoint.Northing > utmRing.HighPoint.Northing)
            {
                return false;
            }

            // Edges come only from consecutive entries, so the closing edge is tested only when
            // the ring repeats its first point at the end; the first edge holding the point ends
            // the search.
            for (var i = 1; i < utmRing.Points.Count; i++)
            {
                var previousVertex = utmRing.Points[i - 1];
                var nextVertex = utmRing.Points[i];
                if (IsPointOnLine(previousVertex, nextVertex, utmPoint))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Counts how often a ray running east from the point crosses the ring. Vertices exactly on
        /// the ray's line are judged by the vertices before and after their run. Such a run counts
        /// as one crossing when those two vertices lie on opposite sides of the ray, and as none
        /// when the ring only touches it.
        /// </summary>
        private int CastRayEastFromPoint(UtmPoint utmPoint, IList<UtmPoint> utmRing)
        {
            var counter = 0;
            // Starting from the last entry and resuming at index 1 treats entry 0 as equal to the
            // last, so the edge from the last entry to index 1 takes the place of the edge from
            // index 0.
            var previousVertex = utmRing[utmRing.Count - 1];
            var isPreviousVertexOnEast = IsSecondPointEastOfFirst(utmPoint, previousVertex);
            // A run along the ray through the first vertex is judged from the vertex before the
            // run, like a run met in the loop; the loop then leaves that run open at its end.
            var againstDueEast = isPreviousVertexOnEast && PointLiesDueEast(utmPoint, previousVertex);
            // Walks backwards until previousVertex is off the ray's line or index 1 is reached,
            // leaving it at the vertex before the run.
            for (var j = utmRing.Count - 2; againstDueEast && j > 0 && PointLiesDueEast(utmPoint, previousVertex); j--)
            {
                previousVertex = utmRing[j];
            }
            for (var i = 1; i < utmRing.Count; i++)
            {
                var currentVertex = utmRing[i];
                var isCurrentVertexOnEast = IsSecondPointEastOfFirst(utmPoint, currentVertex);

                // check for edge on ray
                if (againstDueEast)
                {
                    // The run continues; previousVertex stays at the vertex before the run.
                    if (PointLiesDueEast(utmPoint, currentVertex))
                    {
                        continue;
                    }

                    // Example: with the point at northing 5, a run entered from northing 8 and
                    // left towards northing 2 crosses once; if it were left towards 9, the ring
                    // only touches the ray and nothing is counted.
                    if (EdgesIntersectPerpendicularToRay(utmPoint, previousVertex, currentVertex))
                    {
                        ++counter;
                    }

                    againstDueEast = false;
                }
                else if (isPreviousVertexOnEast || isCurrentVertexOnEast)
                {
                    // A vertex east of the point on the ray's line starts a run; the edge into it
                    // is settled when the run ends, not here.
                    if (isCurrentVertexOnEast && PointLiesDueEast(utmPoint, currentVertex))
                    {
                        againstDueEast = true;
                        continue;
                    }
                    else if (IsEdgeDueEastOfPoint(currentVertex, previousVertex, utmPoint))
                    {
                        ++counter;
                    }
                }

                // The continue statements skip this update for run vertices, so previousVertex
                // keeps pointing at the vertex before a run.
                previousVertex = currentVertex;
                isPreviousVertexOnEast = isCurrentVertexOnEast;
            }

            return counter;
        }

        private static bool EdgesIntersectPerpendicularToRay(UtmPoint utmPoint, UtmPoint previousVertex, UtmPoint nextVertex)
        {
            // True when exactly one endpoint is north of the point; an endpoint level with the
            // point counts as not north.
            return utmPoint.Northing < previousVertex.Northing ^ utmPoint.Northing < nextVertex.Northing;
        }

        private static bool PointLiesDueEast(UtmPoint utmPoint, UtmPoint nextVertex)
        {
            return Math.Abs(utmPoint.Northing - nextVertex.Northing) < Tolerance;
        }

        /// <summary>
        /// Edges whose northing range excludes the point cannot meet the ray, and edges with both
        /// ends east always do; otherwise the edge's easting at the point's northing decides.
        /// Example: for edge (0,0)-(10,10) and point (3,5), slope 1 gives easting (5-10)/1+10 = 5
        /// &gt; 3, so the edge is counted.
        /// </summary>
        private static bool IsEdgeDueEastOfPoint(UtmPoint nextVertex, UtmPoint previousVertex, UtmPoint utmPoint)
        {
            if (Math.Min(nextVertex.Northing, previousVertex.Northing) > utmPoint.Northing ||
                Math.Max(nextVertex.Northing, previousVertex.Northing) < utmPoint.Northing)
            {
                return false;
            }

            if (nextVertex.Easting > utmPoint.Easting && previousVertex.Easting > utmPoint.Easting)
            {
                return true;
            }

            var slope = (nextVertex.Northing - previousVertex.Northing) / (nextVertex.Easting - previousVertex.Easting);
            var xCoordOfLine = ((utmPoint.Northing - nextVertex.Northing) / slope) + nextVertex.Easting;
            return xCoordOfLine > utmPoint.Easting;
        }

        private bool IsSecondPointEastOfFirst(UtmPoint firstPoint, UtmPoint secondPoint)
        {
            // Strict comparison: a vertex with the same easting as the point is not east of it.
            return firstPoint.Easting < secondPoint.Easting;
        }

        private bool IsPointOnLine(UtmPoint previous, UtmPoint current, UtmPoint point)
        {
            // A zero-length edge would give a zero cross product and zero dot products for any
            // point, and so would accept every point.
            if (previous.Easting == current.Easting && previous.Northing == current.Northing)
            {
                return false;
            }

            // Cross product of the edge and the point's offset; a value near zero puts the point
            // on the edge's infinite line.
            if (Math.Abs((point.Northing - previous.Northing) * (current.Easting - previous.Easting) - (point.Easting - previous.Easting) * (current.Northing - previous.Northing)) > Epsilon)
            {
                return false;
            }

            // Projection onto the edge: a negative value lies before previous, and a value above
            // the squared length lies past current. Example: for edge (0,0)-(4,0), point (2,0)
            // gives 8 within 0..16, while (5,0) gives 20 and is rejected.
            var dot = (point.Easting - previous.Easting) * (current.Easting - previous.Easting) + (point.Northing - previous.Northing) * (current.Northing - previous.Northing);
            if (dot < 0)
            {
                return false;
            }

            var dot2 = (current.Easting - previous.Easting) * (current.Easting - previous.Easting) + (current.Northing - previous.Northing) * (current.Northing - previous.Northing);
            if (dot > dot2)
            {
                return false;
            }

            return true;
        }
    }
}
