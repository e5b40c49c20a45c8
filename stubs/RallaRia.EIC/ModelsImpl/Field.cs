// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a field.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class Field : IField
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public IFarm Farm { get; set; }

        public VariableNumber Area { get; set; }
    }
}
