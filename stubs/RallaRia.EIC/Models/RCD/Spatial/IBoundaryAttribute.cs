// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the attributes of an interior boundary.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.Models.RCD.Spatial
{
    public interface IBoundaryAttribute
    {
        int ID { get; set; }

        string Name { get; set; }

        bool IsPassable { get; set; }

        bool IsDrivenHeadland { get; set; }
    }
}
