// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: an identified, named setup item.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using System;

namespace RallaRia.EIC.Models.RCD.Setup
{
    public interface INamedItem
    {
        Guid ID { get; set; }

        string Name { get; set; }
    }
}
