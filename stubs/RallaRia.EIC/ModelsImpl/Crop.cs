// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a crop.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class Crop : ICrop
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public int GS2ID { get; set; }

        public int LegacyTag { get; set; }

        public bool Active { get; set; }

        public DateTime LastModified { get; set; }

        public VariableNumber StandardPayableMoisture { get; set; }

        public VariableNumber Weight { get; set; }

        public List<ICropVariety> Varieties { get; set; } = new List<ICropVariety>();

        public void AddVariety(ICropVariety variety)
        {
            if (!Varieties.Contains(variety)) Varieties.Add(variety);
        }
    }
}
