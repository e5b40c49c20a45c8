// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a logged operation.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Log;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class LogOperation : ILogOperation
    {
        public OperationType Type { get; set; }

        public IProduct Product { get; set; }

        public ICrop Crop { get; set; }

        public ICropVariety CropVariety { get; set; }

        public VariableNumber SolutionRate { get; set; }

        public ILoad Load { get; set; }

        public IList<IMeter> Meters { get; set; } = new List<IMeter>();

        public IProductInfoUse ProductInfoUse { get; set; }

        public IProductMixUse ProductMixUse { get; set; }
    }
}
