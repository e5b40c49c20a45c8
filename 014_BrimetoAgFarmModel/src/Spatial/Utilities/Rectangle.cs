using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Spatial.Utilities
{
    /// <summary>
    /// Structure which represent rectangle with left-bottom and right-top corners.
    /// </summary>
    public struct Rectangle
    {
        /// <summary>
        /// Corners are stored as given; nothing reorders them, so a caller passing left greater
        /// than right gets an inverted rectangle.
        /// </summary>
        public Rectangle(Double left, Double bottom, Double right, Double top)
            : this()
        {
            this.Left = left;
            this.Bottom = bottom;
            this.Right = right;
            this.Top = top;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Rectangle"/> structure.
        /// </summary>
        /// <param name="points">Points from which rectangle should be created.</param>
        public Rectangle(IEnumerable<Point> points) : this(Double.MaxValue, Double.MaxValue, Double.MinValue, Double.MinValue)
        {
            foreach (Point p in points)
            {
                Left = Math.Min(Left, p.Longitude);
                Bottom = Math.Min(Bottom, p.Latitude);
                Right = Math.Max(Right, p.Longitude);
                Top = Math.Max(Top, p.Latitude);
            }
        }
        
        /// <summary>
        /// Modifies current rectangle to contain every point of specified line.
        /// </summary>
        /// <param name="line">Line which should be encapsulated.</param>
        public void UnionPtsToRect(Line line)
        {
            // Grows the rectangle only, so calling it on an inverted start rectangle yields the
            // bounds of the line alone.
            foreach(Point p in line)
            {
                Left = Math.Min(Left, p.Longitude);
                Bottom = Math.Min(Bottom, p.Latitude);
                Right = Math.Max(Right, p.Longitude);
                Top = Math.Max(Top, p.Latitude);
            }
        }

        /// <summary>
        /// Converts current rectangle to line which represents its edge. First and last points are equal.
        /// </summary>
        /// <returns>Line which represents edge of rectangle.</returns>
        public IEnumerable<Point> ToPointCycle()
        {
            // Walks the corners clockwise in longitude/latitude space; the clipper built from this
            // cycle depends on that winding for its inside test.
            yield return new Point ( Left, Bottom );
            yield return new Point ( Left, Top );
            yield return new Point ( Right, Top );
            yield return new Point ( Right, Bottom );
            yield return new Point ( Left, Bottom ); // close the loop
        }

        /// <summary>
        /// Returns height of rectangle.
        /// </summary>
        /// <returns>Returns height of rectangle.</returns>
        /// <remarks>First calculates height of left and right line of rectangle and then returns smaller one.</remarks>
        public Double Height()
        {
            // Uses the shorter of the two vertical edges; both edges span the same latitudes, so
            // they differ only if GetDistance depends on longitude.
            return Math.Min(SpatialUtilities.GetDistance(Left, Bottom, Left, Top), SpatialUtilities.GetDistance(Right, Bottom, Right, Top));
        }

        /// <summary>
        /// Returns width of rectangle.
        /// </summary>
        /// <returns>Returns width of rectangle.</returns>
        /// <remarks>First calculates width of top and bottom line of rectangle and then returns smaller one.</remarks>
        public Double Width()
        {
            // The top and bottom edges can differ in length when GetDistance depends on latitude,
            // so the narrower edge is taken.
            return Math.Min(SpatialUtilities.GetDistance(Left, Bottom, Right, Bottom), SpatialUtilities.GetDistance(Left, Top, Right, Top));
        }

        /// <summary>
        /// Represents minimal value of longitude of rectangle.
        /// </summary>
        public Double Left { get; set; }

        /// <summary>
        /// Represents minimal value of latitude of rectangle.
        /// </summary>
        public Double Bottom { get; set; }

        /// <summary>
        /// Represents maximal value of longitude of rectangle.
        /// </summary>
        public Double Right { get; set; }

        /// <summary>
        /// Represents maximal value of latitude of rectangle.
        /// </summary>
        public Double Top { get; set; }
        
        /// <summary>
        /// Determine whether two rectangles intersects. 
        /// </summary>
        /// <param name="a">First rectangle.</param>
        /// <param name="b">Second rectangle.</param>
        /// <returns>True if intersects, otherwise false.</returns>
        public static Boolean Intersects(Rectangle a, Rectangle b)
        {
            // Uses inclusive comparisons, so rectangles that only share an edge or a corner still
            // count as intersecting.
            return a.Right >= b.Left && b.Right >= a.Left && // x coords
                   a.Bottom <= b.Top && b.Bottom <= a.Top;  // y coords
        }
    }
}
