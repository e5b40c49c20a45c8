// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: an integer spatial column.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.SpatialTools.Interfaces
{
    public interface ISpatialValueInt32 : ISpatialValue
    {
        int Value { get; set; }
    }
}
