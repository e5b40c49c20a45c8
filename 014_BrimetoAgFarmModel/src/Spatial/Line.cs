/*
 * An ordered list of points that streams itself to a pipeline as one figure: the first point opens
 * the figure, and each later point draws a segment to it.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Spatial
{
    public class Line : List<Point>, IGeometry
    {
        public Line()
        {
        }

        public Line(IEnumerable<Point> points)
            : base(points)
        {
        }

        public void SendTo(IPipeline pipeline)
        {
            pipeline.BeginGeometry(SpatialType.Line);
            SendFigure(pipeline);
            pipeline.EndGeometry();
        }

        internal void SendFigure(IPipeline pipeline)
        {
            // An empty line sends no figure, but SendTo still wraps it in begin and end geometry
            // calls.
            if (Count > 0)
            {
                pipeline.BeginFigure(this[0]);
                for (int i = 1; i < Count; i++)
                {
                    pipeline.LineTo(this[i]);
                }
                pipeline.EndFigure();
            }
        }
    }
}
