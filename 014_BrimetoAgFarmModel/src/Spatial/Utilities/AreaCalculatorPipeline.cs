/*
 * Computes signed polygon area as the geometry streams through. Each figure is fanned into
 * triangles from its first point, and the triangles' spherical excesses are summed; GetResult
 * scales the total by the squared earth radius. The total is reset at every BeginGeometry.
 */
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Spatial.Utilities
{
    public class AreaCalculatorPipeline : Pipeline
    {
        bool _isFirstFigure;
        double _geometryTotal;
        double _figureTotal;
        Point _firstPt;
        Point _lastPt;

        public override void BeginGeometry(SpatialType type)
        {
            _isFirstFigure = true;
            _geometryTotal = 0;
            base.BeginGeometry(type);
        }

        public override void BeginFigure(Point position)
        {
            _figureTotal = 0.0;
            _firstPt = position;
            _lastPt = null;
            base.BeginFigure(position);
        }

        public override void LineTo(Point position)
        {
            // The first LineTo only records a vertex, so triangles start once two points have
            // followed the first.
            if (_lastPt != null)
            {
                _figureTotal += SpatialUtilities.SphericalExcess(_firstPt, _lastPt, position);
            }
            _lastPt = position;
            base.LineTo(position);
        }

        public override void EndFigure()
        {
            // Forces the first figure positive and later figures negative. For example, an outer
            // total of -0.002 becomes 0.002, and a hole total of 0.0005 becomes -0.0005.
            if (_isFirstFigure != (_figureTotal > 0))
            {
                _figureTotal = -_figureTotal;
            }

            _geometryTotal += _figureTotal;
            _isFirstFigure = false;
            base.EndFigure();
        }

        public double GetResult()
        {
            return _geometryTotal * SpatialUtilities.EarthRadiusInSqMeters;
        }
    }
}
