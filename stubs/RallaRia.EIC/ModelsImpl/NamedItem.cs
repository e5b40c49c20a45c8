// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: an identified, named setup item.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class NamedItem : INamedItem
    {
        public Guid ID { get; set; }

        public string Name { get; set; }
    }
}
