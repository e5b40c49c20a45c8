/*
 * Pairs one polygon with the product linked to it.
 */
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel
{
    public class VarietyPolygon
    {
        public Polygon Polygon { get; set; }
        public Product Product { get; set; }
    }
}
