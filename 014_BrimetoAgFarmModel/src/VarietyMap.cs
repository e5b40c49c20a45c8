/*
 * Holds a list of polygons, each linked to a product, which starts empty.
 */
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public class VarietyMap
    {
        public VarietyMap()
        {
            Polygons = new List<VarietyPolygon>();
        }

        public List<VarietyPolygon> Polygons { get; set; } 
    }
}
