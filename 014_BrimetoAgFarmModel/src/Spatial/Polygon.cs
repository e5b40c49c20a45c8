/*
 * Rings held as lines and sent as a single Polygon geometry with one figure per ring, unlike
 * MultiLine, whose lines open separate geometries.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Spatial
{
    public class Polygon : List<Line>, IGeometry
    {
        public Polygon()
        {
        }

        public Polygon(IEnumerable<Line> lines)
            : base(lines)
        {
        }

        public void SendTo(IPipeline pipeline)
        {
            pipeline.BeginGeometry(SpatialType.Polygon);
            for (int i = 0; i < Count; i++)
            {
                this[i].SendFigure(pipeline);
            }
            pipeline.EndGeometry();
        }
    }
}
