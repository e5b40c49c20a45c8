// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a log block.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Log;

namespace RallaRia.EIC.ModelsImpl
{
    public class LogBlock : ILogBlock
    {
        public ILogConfigurationBlock ConfigBlock { get; set; }
    }
}
