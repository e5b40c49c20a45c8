using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Spatial;
using Brimeto.Ag.FarmModel.Spatial.Utilities;

namespace Brimeto.Ag.FarmModel.Rasterization
{
    public static class PolygonUtilities
    {
        /// <summary>
        /// Uses RasterizationSetup.Default; a null setup in the overload below falls back to it as
        /// well.
        /// </summary>
        public static void GetRasterSettings(Rectangle rect, out int numRows, out int numCols, out double rowSize, out double colSize)
        {
            GetRasterSettings(rect, RasterizationSetup.Default, out numRows, out numCols, out rowSize, out colSize);
        }

        /// <summary>
        /// Row and column sizes come out in the rectangle's coordinate units, while grid sizes are
        /// in GetDistance units.
        /// </summary>
        public static void GetRasterSettings(Rectangle rect, RasterizationSetup setup, out int numRows, out int numCols, out double rowSize, out double colSize)
        {
            if (setup == null)
            {
                setup = RasterizationSetup.Default;
            }

            numRows = numCols = 1;
            bool calculated = false;
            double gridSz = setup.GridSize;

            if (setup.CalculateGridSize)
            {
                // Returns true when the calculated grid breaks a setup limit, and then the general
                // path below recomputes it.
                calculated = !CalculateRasterSettings(rect, setup, out gridSz, out numRows, out numCols);
            }

            if (!calculated)
            {
                double height = rect.Height();
                double width = rect.Width();

                double ds = Math.Max(width, height);

                // Example: a long side of 1000 with grid 4.572 needs 219 cells; a cap of 100
                // raises the grid to 10.
                int cellsPerSideRow = Math.Min(setup.MaxCellsLongSide, (int)Math.Ceiling(ds / gridSz));
                gridSz = Math.Max(gridSz, ds / cellsPerSideRow);

                // Grows cells so that about MaxTotalCells cells cover the area; for 1000 by 500
                // with 10000 cells the cell is at least sqrt(50), about 7.07.
                if (setup.MaxTotalCells > 0)
                {
                    double area = height * width / setup.MaxTotalCells;
                    gridSz = Math.Max(gridSz, Math.Sqrt(area));
                }

                gridSz = Math.Max(gridSz, setup.MinGridSize);

                // Zero height or width gives zero rows or columns, and the division below then
                // yields infinity.
                numRows = (int)Math.Ceiling(height / gridSz);
                numCols = (int)Math.Ceiling(width / gridSz);
            }

            rowSize = (rect.Top - rect.Bottom) / numRows;
            colSize = (rect.Right - rect.Left) / numCols;
        }

        /// <summary>
        /// Cells are floored, so the grid never exceeds the rectangle. Example: a long side of 100
        /// gives 21 cells of 4.76.
        /// </summary>
        private static bool CalculateRasterSettings(Rectangle rect, RasterizationSetup setup, out double gridSize, out int numRows, out int numCols)
        {
            gridSize = RasterizationSetup.DefaultGridSize;

            double height = rect.Height();
            double width = rect.Width();

            double longSide = Math.Max(width, height);
            int cellsPerSide = Math.Max(Math.Min(RasterizationSetup.CalcMaxCellsLongSide, (int)Math.Floor(longSide / gridSize)), 1);

            gridSize = longSide / cellsPerSide;

            if (width > height)
            {
                numCols = cellsPerSide;
                // The shorter side still gets at least one cell, so the later row size stays
                // finite.
                numRows = Math.Max(1, (int)Math.Floor(height / gridSize));
            }
            else
            {
                numRows = cellsPerSide;
                numCols = Math.Max(1, (int)Math.Floor(width / gridSize));
            }

            // The product can overflow int for very large grids; true signals that the caller
            // should fall back to the limit-based path.
            return cellsPerSide > setup.MaxCellsLongSide || numRows * numCols > setup.MaxTotalCells || gridSize < setup.MinGridSize;
        }

        public static Nullable<Double>[,,] Rasterize(this RxMap rx, Double minLon, Double minLat, Int32 numRows, Int32 numColumns, Double rowSize, Double columnSize)
        {
            Dictionary<Int32, IList<Double>> unusedUniqueValues = new Dictionary<int, IList<double>>();
            return Rasterize(rx, minLon, minLat, numRows, numColumns, rowSize, columnSize, unusedUniqueValues);
        }

        /// <summary>
        /// uniqueValues is cleared first and then filled per channel with the distinct non-null
        /// values, in first-seen order.
        /// </summary>
        public static Nullable<Double>[,,] Rasterize(this RxMap rx, Double minLon, Double minLat, Int32 numRows, Int32 numColumns, Double rowSize, Double columnSize, IDictionary<Int32, IList<Double>> uniqueValues)
        {
            uniqueValues.Clear();

            Dictionary<RxPolygon, Rectangle> bounds = CalculateBounds(rx.Polygons, p => p.Geometry as Polygon);
            // Indexed [channel, row, column]; rows grow upward from minLat and columns eastward
            // from minLon, and uncovered cells stay null.
            Nullable<Double>[,,] result = new Nullable<Double>[rx.Channels.Count, numRows, numColumns];

            for (Int32 i = 0 ; i < numRows ; i++ )
            {
                for (Int32 j = 0; j < numColumns ; j++ )
                {
                    // create grid cell
                    Rectangle gridCell = GetCellRect(i, j, rowSize, columnSize, minLon, minLat);
                    
                    // find matched polys
                    RxPolygon rxPoly = FindPolygon(gridCell, rx.Polygons, p => p.Geometry as Polygon, bounds);
                    if (rxPoly != null)
                    {
                        for (Int32 k = 0; k < rx.Channels.Count; k++)
                        {
                            // Assumes each polygon's Values has at least as many entries as
                            // rx.Channels.
                            result[k, i, j] = rxPoly.Values[k];

                            if (result[k, i, j] != null)
                            {
                                if (!uniqueValues.ContainsKey(k))
                                {
                                    uniqueValues.Add(k, new List<Double>());
                                }

                                IList<Double> list = uniqueValues[k];
                                // List.Contains makes this linear in the number of distinct values
                                // per channel.
                                if (!list.Contains(result[k, i, j].Value))
                                {
                                    list.Add(result[k, i, j].Value);
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Cells with no matching polygon stay null.
        /// </summary>
        public static Product[,] Rasterize(this VarietyMap vr, Double minLon, Double minLat, Int32 numRows, Int32 numColumns, Double rowSize, Double columnSize)
        {
            Dictionary<VarietyPolygon, Rectangle> bounds = CalculateBounds(vr.Polygons, p => p.Polygon);
            Product[,] result = new Product[numRows, numColumns];

            for (Int32 i = 0; i < numRows; i++)
            {
                for (Int32 j = 0; j < numColumns; j++)
                {
                    // create grid cell
                    Rectangle gridCell = GetCellRect(i, j, rowSize, columnSize, minLon, minLat);

                    // find matched polys
                    VarietyPolygon vrPoly = FindPolygon(gridCell, vr.Polygons, p => p.Polygon, bounds);
                    if (vrPoly != null)
                    {
                        result[i, j] = vrPoly.Product;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Example: row 2 with rowSize 0.5 from minLat 10 gives bottom 11 and top 11.5.
        /// </summary>
        public static Rectangle GetCellRect(Int32 row, Int32 col, Double rowSize, Double columnSize, Double minLon, Double minLat)
        {
            Double left = col * columnSize + minLon;
            Double bottom = row * rowSize + minLat;
            Double right = left + columnSize;
            Double top = bottom + rowSize;

            return new Rectangle(left, bottom, right, top);
        }
        
        /// <summary>
        /// Finds polygon in collection which has biggest intersection with specified grid cell.
        /// </summary>
        /// <typeparam name="T">Type of searching polygons.</typeparam>
        /// <param name="gridCell">The grid cell to intersected.</param>
        /// <param name="collection">Collection of polygons.</param>
        /// <param name="getPolygon">Delegate to retrieve polygone from collection members.</param>
        /// <param name="bounds">Predefined bounds for polygons in collection.</param>
        /// <returns>Instance of polygon which has biggest intersection with grid cell.</returns>
        private static T FindPolygon<T>(Rectangle gridCell, IEnumerable<T> collection, Func<T, Polygon> getPolygon, IDictionary<T, Rectangle> bounds)
        {
            // One clipper chain is built per cell and reused for every polygon; this relies on
            // each SendTo call resetting the area calculator's result.
            AreaCalculatorPipeline areaCalc = new AreaCalculatorPipeline();
            SutherlandClippingPipeline clipper = SutherlandClippingPipeline.CreatePolygonClipper(gridCell.ToPointCycle(), areaCalc);

            // looking for polygon which intersects with grid cell
            T result = default(T);
            // Coverage must exceed 0.1 area units; on an exact tie the first polygon wins.
            Double maxArea = 0.1;
            foreach (T member in collection)
            {
                // The bounding-box test avoids clipping polygons that cannot overlap the cell;
                // every member must already be in bounds or the lookup throws.
                if (Rectangle.Intersects(bounds[member], gridCell))
                {
                    getPolygon(member).SendTo(clipper);
                    Double area = areaCalc.GetResult();

                    if (area > maxArea)
                    {
                        result = member;
                        maxArea = area;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Creates rectangles which encapsulates every polygon of collection.
        /// </summary>
        /// <typeparam name="T">Type of polygon in collection.</typeparam>
        /// <param name="collection">The collection of items.</param>
        /// <param name="getPolygon">Delegate to retrieve polygone from collection members.</param>
        /// <returns>Dictionary which maps each item in collection to corresponding bounding rectangle.</returns>
        private static Dictionary<T, Rectangle> CalculateBounds<T>(IEnumerable<T> collection, Func<T, Polygon> getPolygon)
        {
            Dictionary<T, Rectangle> myMap = new Dictionary<T, Rectangle>();
            foreach (T poly in collection)
            {
                // Polygons are dictionary keys, so a duplicate item makes Add throw.
                myMap.Add(poly, new Rectangle(getPolygon(poly).SelectMany(line => line)));
            }

            return myMap;
        }

        /// <summary>
        /// Determines whether the specified point is within polygon.
        /// </summary>
        /// <param name="TestPoint">Point to determine.</param>
        /// <param name="poly">Polygon.</param>
        /// <returns>True if point is within polygon, false otherwise.</returns>
        public static Boolean PointInPoly(Point TestPoint, Polygon poly)
        {
            // The first ring is the outer boundary and the remaining rings are holes; a point
            // inside any hole is outside the polygon.
            if (!PointInCycle(TestPoint, poly[0]))
            {
                return false;
            }

            for (Int32 i = 1; i < poly.Count; ++i)
            {
                if (PointInCycle(TestPoint, poly[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines if given point is in polygon.
        /// </summary>
        /// <param name="point">Point to determine.</param>
        /// <param name="cycle">Cycle which represents polygon.</param>
        /// <returns>True if point is within polygon, false otherwise.</returns>
        private static Boolean PointInCycle(Point point, Line cycle)
        {
            // A closed ring needs at least three distinct vertices plus the repeated first one.
            if (cycle.Count < 4)
            {
                return false;
            }

            // create bounding rectangle
            Rectangle rect = new Rectangle(cycle);
            // The rectangle test excludes the right and top edges, so points on them count as
            // outside.
            if (!PointInRectangle(point, rect))
            {
                return false;
            }

            // determine, if ray from point crosses at least one edge odd number of times
            Int32 count = 0;
            // Assumes the ring repeats its first point at the end, so the last edge is
            // cycle[Count-2] to cycle[Count-1].
            for (Int32 i = 0; i < cycle.Count - 1; i++)
            {
                if (PointInTrapezoid(point, cycle[i], cycle[i + 1]))
                {
                    ++count;
                }
            }

            return count % 2 != 0;
        }

        /// <summary>
        /// Determines if given point in crossed by ray from check point, so it's within considered polygon.
        /// </summary>
        /// <param name="point">Point to check.</param>
        /// <param name="P1">First vertex of trapezoid.</param>
        /// <param name="P2">Second vertex of trapezoid.</param>
        /// <returns>True if point is within polygon, false otherwise.</returns>
        private static Boolean PointInTrapezoid(Point point, Point P1, Point P2)
        {
            Boolean isWithinPolygon = false;

            // ensure left-then-right sequence
            if (P1.Longitude > P2.Longitude)
            {
                Point temp = P1;
                P1 = P2;
                P2 = temp;
            }

            // Half-open in longitude so a vertical ray through a shared vertex is counted once;
            // vertical edges never match.
            if (point.Longitude > P1.Longitude && point.Longitude <= P2.Longitude)
            {
                // The ray points downward; a point below both endpoints is certainly under the
                // edge.
                if (point.Latitude <= Math.Min(P1.Latitude, P2.Latitude))
                {
                    isWithinPolygon = true;
                }
                else if(point.Latitude <= Math.Max(P1.Latitude, P2.Latitude))
                {
                    Double k = (P2.Latitude - P1.Latitude) / (P2.Longitude - P1.Longitude);
                    // Compares against the edge's line at this longitude; a point on or below the
                    // line counts as a crossing.
                    if (point.Latitude - P1.Latitude <= k * (point.Longitude - P1.Longitude))
                    {
                        isWithinPolygon = true;
                    }
                }
            }

            return isWithinPolygon;
        }

        /// <summary>
        /// Determines if given point in in considered rectangle.
        /// </summary>
        /// <param name="point">Point to check.</param>
        /// <param name="rect">Rectangle to check within.</param>
        /// <returns>True if point is within rectangle, false otherwise.</returns>
        private static Boolean PointInRectangle(Point point, Rectangle rect)
        {
            return point.Longitude >= rect.Left && point.Longitude < rect.Right &&
                   point.Latitude  >= rect.Bottom && point.Latitude < rect.Top;
        }

        /// <summary>
        /// Creates rectangle which encapsulates every polygon of collection.
        /// </summary>
        /// <typeparam name="T">Type of polygon in collection.</typeparam>
        /// <param name="list">Collection of items.</param>
        /// <param name="getPolygon">Delegate to retrieve polygone from collection members.</param>
        /// <returns>Bounding rectangle.</returns>
        public static Rectangle GetBoundingRect<T>(this IEnumerable<T> list, Func<T, Polygon> getPolygon)
        {
            // Starts inverted; with no items or no points it comes back inverted.
            Rectangle bounding = new Rectangle(Double.MaxValue, Double.MaxValue, Double.MinValue, Double.MinValue);
            foreach(T item in list)
            {
                var poly = getPolygon(item);
                foreach (Line cycle in poly)
                {
                    bounding.UnionPtsToRect(cycle);
                }
            }

            return bounding;
        }
    }
}
