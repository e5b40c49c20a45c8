// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a crop.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.Models.RCD.Setup
{
    public interface ICrop : INamedItem
    {
        int GS2ID { get; set; }

        int LegacyTag { get; set; }

        bool Active { get; set; }

        DateTime LastModified { get; set; }

        VariableNumber StandardPayableMoisture { get; set; }

        VariableNumber Weight { get; set; }

        List<ICropVariety> Varieties { get; set; }

        void AddVariety(ICropVariety variety);
    }
}
