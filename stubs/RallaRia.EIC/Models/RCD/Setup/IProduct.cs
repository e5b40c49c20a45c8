// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a product.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.Models.RCD.Setup
{
    public interface IProduct : INamedItem
    {
        DateTime LastModified { get; set; }

        MaterialClassification MaterialClassification { get; set; }
    }
}
