// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a harvest load.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

namespace RallaRia.EIC.Models.RCD.Log
{
    public interface ILoad
    {
        string Name { get; set; }
    }
}
