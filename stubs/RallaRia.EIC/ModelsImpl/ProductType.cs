// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a chemical, fertilizer, machine or implement type.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class ProductType : IProductType
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        /// <summary>The equipment type number of a machine type (1 generic, 2 tractor).</summary>
        public int RefID { get; set; }
    }
}
