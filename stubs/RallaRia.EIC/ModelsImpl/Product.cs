// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a product.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class Product : IProduct
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public DateTime LastModified { get; set; }

        public MaterialClassification MaterialClassification { get; set; }
    }
}
