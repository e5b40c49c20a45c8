// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the attributes of an interior boundary.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Spatial;

namespace RallaRia.EIC.ModelsImpl
{
    public class BoundaryAttribute : IBoundaryAttribute
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public bool IsPassable { get; set; }

        public bool IsDrivenHeadland { get; set; }
    }
}
