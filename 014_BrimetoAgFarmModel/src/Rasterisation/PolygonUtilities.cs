using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Rasterisation
{
    /// <summary>
    /// Turns polygon maps into regular row/column grids, giving each cell the polygon covering most
    /// of it.
    /// </summary>
    public static class PolygonUtilities
    {
        public static void CalculateRasterSettings(Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle rect, out int numRows, out int numCols, out double rowSize, out double colSize)
        {
            //work out which is the larger span
            double maxWidth = Math.Min(SpatialUtilities.GetDistance(rect.Left, rect.Bottom, rect.Left, rect.Top), SpatialUtilities.GetDistance(rect.Right, rect.Bottom, rect.Right, rect.Top));
            double maxHeight = Math.Min(SpatialUtilities.GetDistance(rect.Left, rect.Bottom, rect.Right, rect.Bottom), SpatialUtilities.GetDistance(rect.Left, rect.Top, rect.Right, rect.Top));
            double max = Math.Max(maxHeight, maxWidth);
            // Cells are at least 4.572 distance units along the longer span and never more than
            // 350; e.g. a span of 915 gives floor(915/4.572)=200 cells.
            int maxNum = Math.Min(350, (int)Math.Floor(max / 4.572));
            // A span shorter than one cell floors to zero, which would make nSize infinite and the
            // row and column sizes divide by zero.
            if (maxNum == 0)
                maxNum = 1; //set to something!
            // Both axes use this one cell length, so the shorter axis gets proportionally fewer
            // cells.
            double nSize = (max / maxNum);
            if (maxHeight > maxWidth)
            {
                numCols = maxNum;
                // The shorter span still gets at least one cell, so the size below stays finite.
                numRows = Math.Max(1, (int)Math.Floor(maxWidth / nSize));
            }
            else
            {
                numRows = maxNum;
                numCols = Math.Max(1, (int)Math.Floor(maxHeight / nSize));
            }

            // Sizes are in the rectangle's own coordinate units, while the counts came from
            // measured distances.
            rowSize = (rect.Top - rect.Bottom) / numRows;
            colSize = (rect.Right - rect.Left) / numCols;
        }

        /// <summary>
        /// Cached delegates so both Rasterize overloads reuse the generic helpers without
        /// allocating per call.
        /// </summary>
        private static Func<RxPolygon, Polygon> rxPolygonGeometry = delegate(RxPolygon p) { return p.Geometry; };
        private static Func<VarietyPolygon, Polygon> varietyPolygonGeometry = delegate(VarietyPolygon p) { return p.Polygon; };

        /// <summary>
        /// Output is indexed [channel, row, column]; cells no polygon covers stay null in every
        /// channel.
        /// </summary>
        public static double?[, ,] Rasterize(RxMap rx, double minLon, double minLat, int numRows, int numColumns, double rowSize, double columnSize)
        {


            var bounds = CalculateBounds(rx.Polygons, rxPolygonGeometry);
            double?[, ,] result = new double?[rx.Channels.Count, numRows, numColumns];
            for (int r = 0; r < numRows; r++)
            {
                for (int c = 0; c < numColumns; c++)
                {
                    var gridCell = GetCellRect(r, c, rowSize, columnSize, minLon, minLat);
                    var poly = FindPolygon(gridCell, rx.Polygons, rxPolygonGeometry, bounds);
                    if (poly != null)
                    {
                        for (int ch = 0; ch < rx.Channels.Count; ch++)
                        {                            
                            // Assumes each polygon holds at least as many values as the map has
                            // channels.
                            result[ch, r, c] = poly.Values[ch];
                        }
                    }

                }
            }

            return result;
        }

        /// <summary>
        /// Cells no polygon covers stay null.
        /// </summary>
        public static Product[,] Rasterize(VarietyMap vr, double minLon, double minLat, int numRows, int numColumns, double rowSize, double columnSize)
        {
            
           
            // Bounds are computed once per map, so each cell only clips polygons whose boxes
            // overlap it.
            var bounds = CalculateBounds(vr.Polygons, varietyPolygonGeometry);
            Product[,] result = new Product[numRows, numColumns];
            for (int r = 0; r < numRows; r++)
            {
                for (int c = 0; c < numColumns; c++)
                {
                    var gridCell = GetCellRect(r, c, rowSize, columnSize, minLon, minLat);
                    var poly = FindPolygon(gridCell, vr.Polygons, varietyPolygonGeometry, bounds);
                    if (poly != null)
                    {
                        result[r, c] = poly.Product;
                    }

                }
            }


            return result;
        }

        /// <summary>
        /// Builds the bounding box for the grid cell
        /// </summary>
        private static Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle GetCellRect(int row, int col, double rowSize, double columnSize, double minLon, double minLat)
        {


            //work out the bounding box for the cell
            double l = (col * columnSize) + minLon;
            // Row 0 sits at minLat and column 0 at minLon, so rows grow northward.
            double b = (row * rowSize) + minLat;
            double r = l + columnSize;
            double t = b + rowSize;
            return new Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle(l, b, r, t);
        }

        /// <summary>
        /// Picks the item whose polygon overlaps the cell by the largest clipped area; ties keep
        /// the earlier item.
        /// </summary>
        private static T FindPolygon<T>(Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle gridCell, IEnumerable<T> collection, Func<T,Polygon> getPolygon, IDictionary<T, Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle> bounds)
        {
            // The clipper sends its output into areaTest, so GetResult reads the area of the
            // polygon just sent.
            Brimeto.Ag.FarmModel.Spatial.Utilities.AreaCalculatorPipeline areaTest = new Brimeto.Ag.FarmModel.Spatial.Utilities.AreaCalculatorPipeline();
            Brimeto.Ag.FarmModel.Spatial.Utilities.SutherlandClippingPipeline thePipeline = Brimeto.Ag.FarmModel.Spatial.Utilities.SutherlandClippingPipeline.CreatePolygonClipper(gridCell.ToPointCycle(), areaTest);
            T result = default(T);
            // Overlaps of 0.1 or less never win, so a cell only touched at an edge returns the
            // default value.
            double maxArea = 0.1;
            foreach (var p in collection)
            {
                // bounds must hold every item in collection or the lookup throws.
                if (Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle.Intersects(bounds[p], gridCell))
                {
                    Brimeto.Ag.FarmModel.Spatial.Polygon poly = getPolygon.Invoke(p);
                    poly.SendTo(thePipeline);
                    double area = areaTest.GetResult();
                    if (area > maxArea)
                    {
                        result = p;
                        maxArea = area;
                    }
                }
            }
            return result;
        }

        private static IDictionary<T, Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle> CalculateBounds<T>(IEnumerable<T> collection, Func<T, Polygon> getPolygon)
        {
            Dictionary<T, Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle> result = new Dictionary<T, Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle>();
            foreach (var p in collection)
            {
                // Add throws on a duplicate item, so each item may appear only once.
                result.Add(p, new Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle(getPolygon.Invoke(p).SelectMany(line => line as IEnumerable<Point>)));
            }
            return result;
        }

        #region 'point in cycle' methods

        /// <summary>
        /// returns true if the test point is in the polygon
        /// </summary>
        private static bool PointInPoly(Point TestPoint, Polygon poly)
        {
            //test outer boundary - must contain point
            if (!PointInCycle(TestPoint, poly[0]))
            {
                // poly[0] is the outer ring; the remaining rings are holes.
                return false;
            }

            //now deduct the contents of any inner boundaries
            for (int ibCount = 1; ibCount < poly.Count; ibCount++)
            {
                if (PointInCycle(TestPoint, poly[ibCount]))
                {
                    // A point inside any hole is outside the polygon.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns true if the Cyclic polygon contains test point
        /// </summary>
        /// <param name="point">Test point</param>
        /// <returns>True if passed PointPolygon contains test point; otherwise, false</returns>
        private static bool PointInCycle(Point point, Line cycle)
        {
            // Fewer than four points cannot make a closed ring whose last point repeats the first.
            if (cycle.Count < 4)
            {
                return false;
            }
            //add a quick test for points that are not in the minimum rectangle containing the cycle
            Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle boundaryBox = new Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle(cycle);
            if (!PointInRectangle(point, boundaryBox))
            {
                return false;
            }

            // Go throughout the polygon and add up how many times we have to go from inside the polygon to outside the polygon, 
            // and vice verse going along to the next line
            int count = 0;
            // Pairs consecutive points, relying on the ring repeating its first point at the end.
            for (int i = 0; i < cycle.Count - 1; i++)
            {
                if (PointInTrapezoid(point, cycle[i], cycle[i + 1]))
                {
                    count++;
                }
            }

            // If count is even then it is outside the pointPolygon, otherwise it's inside
            return count % 2 != 0;
        }

        /// <summary>
        /// Returns true if the point is in the trapazoid region
        /// </summary>
        /// <param name="point">The test point</param>
        /// <param name="P1">The bottom left point of the trapazoid</param>
        /// <param name="P2">The top right point of the trapazoid</param>
        /// <returns>True if the test point is in the trapazoid region; otherwise, false</returns>
        private static bool PointInTrapezoid(Point point, Point P1, Point P2)
        {
            bool inTrapazoid = false;

            // is it in the right box?
            if (P1.Longitude > P2.Longitude)
            {
                // Swap lower and upper points
                Point temp = P1;
                P1 = P2;
                P2 = temp;
            }

            // Test if the testpoint is in the half open region (open on the left closed on the right)
            if (point.Longitude > P1.Longitude && point.Longitude <= P2.Longitude)
            {

                // Test if the point is below the lowest point
                if (point.Latitude <= Math.Min(P1.Latitude, P2.Latitude))
                {
                    inTrapazoid = true;
                }
                else if (point.Latitude <= Math.Max(P1.Latitude, P2.Latitude))
                {
                    // calculate the gradient
                    double gradient = (P2.Latitude - P1.Latitude) / (P2.Longitude - P1.Longitude);

                    // If below the line then inside the trapazoid
                    if (point.Latitude - P1.Latitude <= gradient * (point.Longitude - P1.Longitude))
                    {
                        inTrapazoid = true;
                    }
                }
            }

            return inTrapazoid;
        }

        private static bool PointInRectangle(Point point, Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle rect)
        {
            // Right and top edges are excluded, matching half-open cell bounds.
            return (point.Longitude >= rect.Left && point.Longitude < rect.Right && point.Latitude >= rect.Bottom && point.Latitude < rect.Top);

        }

        #endregion 


        public static Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle GetBoundingRect<T>(IEnumerable<T> list, Func<T, Polygon> getPolygon)
        {
            // Starts inverted so the first point sets every edge; an empty list returns this
            // inverted rectangle.
            Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle result = new Brimeto.Ag.FarmModel.Spatial.Utilities.Rectangle(double.MaxValue, double.MaxValue, double.MinValue, double.MinValue);
            foreach (var p in list)
            {
                foreach(var line in getPolygon.Invoke(p))
                    result.UnionPtsToRect(line);
            }
            return result;
        }
    }
}
