// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a value of a spatial column at the current shape or cell.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.SpatialTools.Interfaces
{
    public interface ISpatialValue
    {
    }
}
