using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Linear time algorithm for finding the rotational direction of a polygon defined by a collection of points.
    /// Assumes the following points represent a simple, closed polygon
    /// (does not intersect itself) with no holes.
    /// </summary>
    public class PointDirectionFinder : IPointDirectionFinder
    {
        private readonly HeadingCalculator _headingCalculator;

        public PointDirectionFinder()
        {
            _headingCalculator = new HeadingCalculator();
        }

        /// <summary>
        /// Turn direction is read only at the northmost vertex. That vertex is always convex on a
        /// simple ring, so its two neighbours settle the direction.
        /// </summary>
        public PointDirection Find(IEnumerable<Point> points)
        {
            var linkedPoints = new LinkedList<Point>(points);
            // Two or fewer points cannot enclose an area.
            if (linkedPoints.Count <= 2)
            {
                return PointDirection.Unknown;
            }

            var startPoint = GetNorthmostPoint(linkedPoints);
            // Find returns the first node equal to that point, so a northmost start/end point maps
            // to the first node.
            var northLinkedPoint = linkedPoints.Find(startPoint);
            if (IsCounterClockwise(northLinkedPoint, linkedPoints))
            {
                return PointDirection.CounterClockwise;
            }

            return PointDirection.Clockwise;
        }

        // http://stackoverflow.com/a/1165943/
        private bool IsCounterClockwise(LinkedListNode<Point> northLinkedPoint, LinkedList<Point> points)
        {
            // Because of the return values of the HeadingCalculator, counter-clockwise is (surprisingly) when northPoint has the smallest heading
            var nextPoint = northLinkedPoint.Next;
            var previousPoint = northLinkedPoint.Previous;

            // Because the points list is assumed to be a closed (first point matches last point) we need to skip to the other node if previousPoint/nextPoint are null
            if (nextPoint == null)
            {
                // The ring repeats its first point at the end, so the neighbour past the last node
                // is the second node, not the first.
                nextPoint = points.First.Next;
            }

            if (previousPoint == null)
            {
                // Likewise, skips the duplicate closing point when wrapping backwards.
                previousPoint = points.Last.Previous;
            }

            var previousAngle = _headingCalculator.Calculate(northLinkedPoint.Value, previousPoint.Value);
            var nextAngle = _headingCalculator.Calculate(northLinkedPoint.Value, nextPoint.Value);
            // The result depends on HeadingCalculator's angle convention, which makes the smaller
            // previous heading mean counter-clockwise.
            return previousAngle < nextAngle;
        }

        private static Point GetNorthmostPoint(LinkedList<Point> points)
        {
            var maxLatitude = points.Max(p => p.Latitude);

            // To protect against the chance of there being more than one point with a maxLatitude, we just find the first point
            return points.First(p => AreEqual(p.Latitude, maxLatitude));
        }

        private static bool AreEqual(double value1, double value2)
        {
            // double.Epsilon is the smallest positive double, so this is effectively an exact
            // match. That is fine here because the max is taken from these same values.
            return Math.Abs(value1 - value2) < double.Epsilon;
        }
    }
}
