/*
 * A collection of lines sent as one MultiLine geometry, in which each line is nested as its own
 * Line geometry holding one figure.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Spatial
{
    public class MultiLine : List<Line>, IGeometry
    {
        public MultiLine()
        {
        }

        public MultiLine(IEnumerable<Line> lines)
            : base(lines)
        {
        }

        public void SendTo(IPipeline pipeline)
        {
            pipeline.BeginGeometry(SpatialType.MultiLine);
            for (int i = 0; i < Count; i++)
            {
                this[i].SendTo(pipeline);
            }
            pipeline.EndGeometry();
        }
    }
}
