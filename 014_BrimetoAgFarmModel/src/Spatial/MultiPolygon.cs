/*
 * A collection of polygons sent as one MultiPolygon geometry, with each polygon nested as its own
 * Polygon geometry; area code sums it polygon by polygon.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.Spatial
{
    public class MultiPolygon : List<Polygon>, IGeometry
    {
        public MultiPolygon()
        {
        }

        public MultiPolygon(IEnumerable<Polygon> polygons)
            : base(polygons)
        {
        }

        public void SendTo(IPipeline pipeline)
        {
            pipeline.BeginGeometry(SpatialType.MultiPolygon);
            for (int i = 0; i < Count; i++)
            {
                this[i].SendTo(pipeline);
            }
            pipeline.EndGeometry();
        }
    }
}
