using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Spatial.Utilities
{
    /// <summary>
    /// Represents pipeline that knows how to clip geometry to a rectangle.
    /// </summary>
    public class SutherlandClippingPipeline : Pipeline
    {
        /// <summary>
        /// Represents line in standard form.
        /// </summary>
        private class StandardLine
        {
            /// <summary>
            /// Coefficients of a*x + b*y = c, with x as longitude and y as latitude.
            /// </summary>
            public Double _a, _b, _c;

            /// <summary>
            /// Initializes a new instance of the <see cref="StandardLine"/> class.
            /// </summary>
            /// <param name="p1">First point of the line.</param>
            /// <param name="p2">Second point of the line.</param>
            public StandardLine(Point p1, Point p2)
            {
                // The normal (a, b) points to the right of the direction p1 to p2, so IsValid
                // accepts the right-hand side including the line itself.
                _a = +(p2.Latitude - p1.Latitude);
                _b = -(p2.Longitude - p1.Longitude);
                _c = _a * p1.Longitude + _b * p1.Latitude;
            }

            /// <summary>
            /// Determines if specified point is valid with rectangle specification.
            /// </summary>
            /// <param name="p">Point to determine.</param>
            /// <returns>True if point is valid, otherwise false.</returns>
            public Boolean IsValid(Point p)
            {
                return _a * p.Longitude + _b * p.Latitude >= _c;
            }

            /// <summary>
            /// Calculates intersection between current and specified line.
            /// </summary>
            /// <param name="other">Second line to calculate intersection.</param>
            /// <param name="p">Intersection point.</param>
            /// <returns>True if lines are intersecting and corresponding intersection point could be calculated, otherwise false.</returns>
            public Boolean Intersect(StandardLine other, out Point p)
            {
                // Cramer's rule; a zero determinant means the lines are parallel and no single
                // intersection exists.
                Double det = this._a * other._b - other._a * this._b;
                if (det == 0)
                {
                    p = null;
                    return false;
                }

                p = new Point
                {
                    Longitude = (other._b * this._c - this._b * other._c) / det,
                    Latitude = (this._a * other._c - other._a * this._c) / det
                };

                return true;
            }
        }

        /// <summary>
        /// Per-figure state; it is reset in BeginFigure, so one instance handles figures one after
        /// another, never interleaved.
        /// </summary>
        private StandardLine _clip;
        private Point _prevPosition;
        private Boolean _prevValid;
        private Boolean _hasBegunFigure;
        private Point _lastPoint;
        private SpatialType _type;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="SutherlandClippingPipeline"/> class.
        /// </summary>
        /// <param name="borderP1">First point of the line which is a clipper.</param>
        /// <param name="borderP2">Second point of the line which is a clipper.</param>
        public SutherlandClippingPipeline(Point borderP1, Point borderP2)
        {
            this._clip = new StandardLine(borderP1, borderP2);
        }

        /// <summary>
        /// Specifies data for drawing which should happen between begin/end geometry.
        /// </summary>
        /// <param name="type">The geometry type.</param>
        public override void BeginGeometry(SpatialType type)
        {
            _type = type;
            base.BeginGeometry(type);
        }

        /// <summary>
        /// Brings line pen to a new position (x, y). This does not draw a line.
        /// Also indicate start of a new set of connected lines.
        /// </summary>
        /// <param name="position">New position of pen.</param>
        public override void BeginFigure(Point position)
        {
            // A figure that starts outside is not forwarded yet; the first crossing into the
            // inside begins it instead, through SendPosition.
            _prevPosition = position;
            _prevValid = _clip.IsValid(position);
            _lastPoint = null;
            if (_prevValid)
            {
                base.BeginFigure(position);
                _hasBegunFigure = true;
            }
            else
            {
                _hasBegunFigure = false;
            }
        }

        /// <summary>
        /// Draws a line from the current pen position to the specified position. 
        /// Also specifies the new current pen position.
        /// </summary>
        /// <param name="position">New position of pen.</param>
        public override void LineTo(Point position)
        {
            // A crossing happens only when the side changes, so the intersection is computed just
            // then; the result of Intersect is ignored because a side change implies the lines are
            // not parallel.
            Boolean valid = _clip.IsValid(position);
            if (_prevValid != valid)
            {
                // intersection
                Point p;
                _clip.Intersect(new StandardLine(_prevPosition, position), out p);

                // Skips a crossing that falls exactly on the previous point, which was already
                // sent or lies on the border.
                if (!AreSimilar(p, _prevPosition))
                {
                    // Read before SendPosition, which sets _hasBegunFigure, so it records whether
                    // this crossing opens the figure.
                    Boolean isFirstTransition = !_hasBegunFigure;
                    
                    if (!AreSimilar(p, position))
                    {
                        SendPosition(p);
                    }
                    else
                    {
                        // When the crossing equals the new point, that point is sent below as a
                        // normal position, so it is not sent twice.
                        p = position;
                    }
                    
                    // workaround for polygon:
                    if (isFirstTransition && _type == SpatialType.Polygon)
                    {
                        _lastPoint = p;
                    }
                }
            }

            if (valid)
            {
                // normal position
                SendPosition(position);
            }

            _prevPosition = position;
            _prevValid = valid;
        }

        /// <summary>
        /// Sends specified position to the next pipeline.
        /// </summary>
        /// <param name="position">Position to be sent.</param>
        /// <remarks>
        /// Before <see cref="BeginFigure(Point)"/> method will be called, calls to <see cref="Pipeline.LineTo(Point)"/>
        /// will translate to <see cref="Pipeline.BeginFigure(Point)"/>.
        /// </remarks>
        private void SendPosition(Point position)
        {
            // The first point sent after an outside start must open the figure, so it turns into
            // BeginFigure.
            if (!_hasBegunFigure)
            {
                base.BeginFigure(position);
                _hasBegunFigure = true;
            }
            else
            {
                base.LineTo(position);
            }
        }

        /// <summary>
        /// Closes a polygon that began outside, then ends the figure only if any point survived
        /// clipping; a figure wholly outside produces nothing downstream.
        /// </summary>
        public override void EndFigure()
        {
            if (_lastPoint != null)
            {
                base.LineTo(_lastPoint);
                _lastPoint = null;
            }

            if (_hasBegunFigure)
            {
                base.EndFigure();
            }
        }

        /// <summary>
        /// Exact equality; points that are only nearly equal count as distinct.
        /// </summary>
        private Boolean AreSimilar(Point p1, Point p2)
        {
            return p1.Latitude == p2.Latitude && p1.Longitude == p2.Longitude;
        }

        /// <summary>
        /// Builds one clipper per edge and chains them so the last edge's clipper is returned first
        /// and the first edge's clipper feeds next. A closed 5-point cycle gives 4 clippers.
        /// </summary>
        public static SutherlandClippingPipeline CreatePolygonClipper(IEnumerable<Point> points, IPipeline next)
        {
            IEnumerator<Point> enumerator = points.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                throw new ArgumentException("Must have at least 2 points", "points");
            }
            Point prev = enumerator.Current;

            SutherlandClippingPipeline clipper = null;
            while (enumerator.MoveNext())
            {
                Point curr = enumerator.Current;
                clipper = new SutherlandClippingPipeline(prev, curr)
                {
                    Next = next
                };
                next = clipper;
                prev = curr;
            }

            // A single point gives no edge, so this rejects one-point input just like empty input.
            if (clipper == null)
            {
                throw new ArgumentException("Must have at least 2 points", "points");
            }

            return clipper;
        }
    }
}
