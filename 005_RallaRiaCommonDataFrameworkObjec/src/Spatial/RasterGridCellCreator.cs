using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Picks the legend value for one cell by testing its four corners and centre against each
    /// exterior ring, skipping exteriors whose holes cover the cell.
    /// </summary>
    public class RasterGridCellCreator : IRasterGridCellCreator
    {
        /// <summary>
        /// A count of three or more of the five test points ends the search with the current ring.
        /// </summary>
        private const int MinVarietyGridSize = 3;
        private readonly RingCalculator _ringCalculator = new RingCalculator();

        public RasterGridCell Create<T>(UtmPolygon polygon, UtmPoint lowUtmPoint, double cellSize, List<T> legend, int cellIndexX, int cellIndexY, RasterPointCache exteriorRasterPointCache, RasterPointCache interiorRasterPointCache)
        {
            var cell = new RasterGridCell();

            // Stays default (null for both legend types) when no ring contains any test point,
            // leaving the cell without a product or rate.
            T variety = default(T);
            var maxPointsInVariety = 0;

            for (var i = 0; i < polygon.Exteriors.Count; i++)
            {
                var exteriorRing = polygon.Exteriors[i].Ring;
                var isInInterior = false;
                var interiors = polygon.Exteriors[i].Interiors;
                for (var j = 0; j < interiors.Count; j++)
                {
                    var interiorRing = interiors[j];
                    // Interior results are cached by the interior's index across all exteriors,
                    // which share the same interior cache.
                    var interiorPointsCount = CountPointsInInteriorRing(lowUtmPoint, cellSize, cellIndexX, cellIndexY, interiorRasterPointCache, interiorRing.Ring, interiorRing.Index);

                    // A cell counts as inside a hole only when all five points are in it; partly
                    // covered cells still belong to the exterior.
                    if (interiorPointsCount == 5)
                    {
                        isInInterior = true;
                        break; // We don't want to keep processing exterior ring points if we are already inside of an interior ring, we already know we are outside of this ring.
                    }
                }

                // If we are in an interior ring, that means we are not supposed to be accounted for in this polygon ring, so skip.
                if (isInInterior)
                {
                    continue;
                }

                // The exterior index i is the depth index in the exterior cache, matching the
                // order of polygon.Exteriors.
                var pointsContainedInRing = CountPointsInRing(lowUtmPoint, cellSize, cellIndexX, cellIndexY, exteriorRasterPointCache, exteriorRing, i);

                // Just end calculations. We know that any exterior ring containing 3 of 5 points is going to be the polygon for this cell.
                if (pointsContainedInRing >= MinVarietyGridSize)
                {
                    // The first ring, in exterior order, to reach three points wins, even if a
                    // later ring would contain more.
                    variety = FindVariety(legend, exteriorRing);
                    break;
                }

                // Otherwise, just measure the largest amount of points we can find.
                if (pointsContainedInRing > maxPointsInVariety)
                {
                    variety = FindVariety(legend, exteriorRing);
                    maxPointsInVariety = pointsContainedInRing;
                }
            }

            if (typeof(T) == typeof(VarietyInfo))
            {
                var convertedValue = (VarietyInfo)Convert.ChangeType(variety, typeof(VarietyInfo));
                if (convertedValue?.Variety != null)
                {
                    cell.ProductId = convertedValue.Variety.Id;
                }
            }

            // For rates a null legend value, from no matching ring or no ring Id, leaves Values
            // unset.
            if (typeof(T) == typeof(double?) && variety != null)
            {
                var rxValue = (double)Convert.ChangeType(variety, typeof(double));
                cell.Values = new List<VariableNumber>()
                {
                    new VariableNumber(RepresentationInstanceList.vrPrescriptionRateMultiplier, UnitSystemManager.Instance.UnitOfMeasures["m"], rxValue)
                };
            }

            return cell;
        }

        private T FindVariety<T>(IEnumerable<T> legend, UtmMultipoint multiPoint)
        {
            if (typeof(T) == typeof(VarietyInfo))
            {
                // SingleOrDefault throws if two legend entries share the ring's Id, and returns
                // null if none does.
                return (T)Convert.ChangeType(legend.Cast<VarietyInfo>().ToList().SingleOrDefault(x => x.ShapeLookupId == multiPoint.Id), typeof(T));
            }

            if (typeof(T) == typeof(double?))
            {
                // For rates the ring Id itself is the value; the legend list is not consulted.
                return multiPoint.Id.HasValue ? (T)Convert.ChangeType(multiPoint.Id, typeof(double)) : default(T);
            }

            return default(T);
        }

        /// <summary>
        /// Approximates the number of corner and center points found within a ring when given an MBR and the polygon in which to count points.
        /// </summary>
        /// <param name="lowUtmPoint">The low (south, west) location.</param>
        /// <param name="cellSize">Value defining the width and height of bounds.</param>
        /// <param name="multiPoint">The collection of points that defines the polygon area to count bounds within.</param>
        /// <returns>A value between 0 and 5, the number of corner and center points found within the polygon ring.</returns>
        private int CountPointsInRing(UtmPoint lowUtmPoint, double cellSize, int cellIndexX, int cellIndexY, RasterPointCache rasterPointCache, UtmMultipoint multiPoint, int index)
        {
            var pointsContained = 0;

            // West / North point (7).
            var westNorthPoint = new UtmPoint(lowUtmPoint.Easting, lowUtmPoint.Northing + cellSize, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, westNorthPoint, PointLocation.NW, index))
            {
                pointsContained++;
            }

            // East / North point (9).
            var eastNorthPoint = new UtmPoint(lowUtmPoint.Easting + cellSize, lowUtmPoint.Northing + cellSize, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, eastNorthPoint, PointLocation.NE, index))
            {
                pointsContained++;
            }

            // West / South point (1).
            var westSouthPoint = lowUtmPoint;
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, westSouthPoint, PointLocation.SW, index))
            {
                pointsContained++;
            }

            // By now we have calculated enough points so just return.
            if (pointsContained == MinVarietyGridSize)
            {
                // This early exit leaves the SE and centre points unchecked and unstored for this
                // ring, so the next cell may recompute them.
                return pointsContained;
            }

            // East / South point (3).
            var eastSouthPoint = new UtmPoint(lowUtmPoint.Easting + cellSize, lowUtmPoint.Northing, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, eastSouthPoint, PointLocation.SE, index))
            {
                pointsContained++;
            }

            // By now we have calculated enough points so just return.
            if (pointsContained == MinVarietyGridSize)
            {
                return pointsContained;
            }

            // Center point (5).
            var centerPoint = new UtmPoint(lowUtmPoint.Easting + (cellSize / 2), lowUtmPoint.Northing + (cellSize / 2), lowUtmPoint.Zone);
            // The centre point is not shared with neighbouring cells, so it is never cached.
            if (IsPointOnOrInsideRing(centerPoint, multiPoint))
            {
                pointsContained++;
            }

            return pointsContained;
        }

        /// <summary>
        /// Approximates the number of corner and center points found within a ring when given an MBR and the polygon in which to count points.
        /// </summary>
        /// <param name="lowUtmPoint">The low (south, west) location.</param>
        /// <param name="cellSize">Value defining the width and height of bounds.</param>
        /// <param name="multiPoint">The collection of points that defines the polygon area to count bounds within.</param>
        /// <returns>A value between 0 and 5, the number of corner and center points found within the polygon ring.</returns>
        private int CountPointsInInteriorRing(UtmPoint lowUtmPoint, double cellSize, int cellIndexX, int cellIndexY, RasterPointCache rasterPointCache, UtmMultipoint multiPoint, int index)
        {
            // Unlike CountPointsInRing, this always tests all five points, since a hole needs all
            // five.
            var pointsContained = 0;

            // West / North point (7).
            var westNorthPoint = new UtmPoint(lowUtmPoint.Easting, lowUtmPoint.Northing + cellSize, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, westNorthPoint, PointLocation.NW, index))
            {
                pointsContained++;
            }

            // East / North point (9).
            var eastNorthPoint = new UtmPoint(lowUtmPoint.Easting + cellSize, lowUtmPoint.Northing + cellSize, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, eastNorthPoint, PointLocation.NE, index))
            {
                pointsContained++;
            }

            // West / South point (1).
            var westSouthPoint = lowUtmPoint;
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, westSouthPoint, PointLocation.SW, index))
            {
                pointsContained++;
            }

            // East / South point (3).
            var eastSouthPoint = new UtmPoint(lowUtmPoint.Easting + cellSize, lowUtmPoint.Northing, lowUtmPoint.Zone);
            if (CheckIfPointInRing(cellIndexX, cellIndexY, rasterPointCache, multiPoint, eastSouthPoint, PointLocation.SE, index))
            {
                pointsContained++;
            }

            // Center point (5).
            var centerPoint = new UtmPoint(lowUtmPoint.Easting + (cellSize / 2), lowUtmPoint.Northing + (cellSize / 2), lowUtmPoint.Zone);
            if (IsPointOnOrInsideRing(centerPoint, multiPoint))
            {
                pointsContained++;
            }

            return pointsContained;
        }

        private bool CheckIfPointInRing(int cellIndexX, int cellIndexY, RasterPointCache rasterPointCache, UtmMultipoint multiPoint, UtmPoint swPoint, PointLocation pointLocation, int index)
        {
            // Null means the point has not been computed yet; a stored false is a valid cached
            // result.
            var foundPoint = rasterPointCache.GetValue(cellIndexX, cellIndexY, index, pointLocation);
            if (foundPoint == null)
            {
                // Points on the boundary count as inside.
                var foundValue = IsPointOnOrInsideRing(swPoint, multiPoint);
                rasterPointCache.AddValue(cellIndexX, cellIndexY, index, pointLocation, foundValue);
                return foundValue;
            }

            return foundPoint.Value;
        }

        private bool IsPointOnOrInsideRing(UtmPoint point, UtmMultipoint multiPoint)
        {
            return _ringCalculator.IsPointInsideRing(point, multiPoint) || _ringCalculator.IsPointOnRing(point, multiPoint);
        }
    }
}
