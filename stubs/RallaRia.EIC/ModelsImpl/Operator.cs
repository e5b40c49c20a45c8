// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: an operator.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class Operator : IOperator
    {
        public Guid ID { get; set; }

        public string Name { get; set; }

        public DateTime LastModified { get; set; }

        public string LicenseNumber { get; set; }
    }
}
