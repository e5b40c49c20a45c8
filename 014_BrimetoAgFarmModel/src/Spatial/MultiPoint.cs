/*
 * A collection of points sent as one MultiPoint geometry, in which each point nests its own Point
 * geometry holding a single figure with no LineTo calls.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Spatial
{
    public class MultiPoint : List<Point>, IGeometry
    {
        public MultiPoint()
        {
        }

        public MultiPoint(IEnumerable<Point> points)
            : base(points)
        {
        }

        public void SendTo(IPipeline pipeline)
        {
            pipeline.BeginGeometry(SpatialType.MultiPoint);
            for (int i = 0; i < Count; i++)
            {
                this[i].SendTo(pipeline);
            }
            pipeline.EndGeometry();
        }
    }
}
