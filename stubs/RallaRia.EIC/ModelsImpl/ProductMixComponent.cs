// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a component or the carrier of a product mix.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class ProductMixComponent : IProductMixComponent
    {
        public IProduct Product { get; set; }

        public VariableNumber SolutionRate { get; set; }
    }
}
