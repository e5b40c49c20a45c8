// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the sections a logged product uses.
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
    public class ProductInfoUse : IProductInfoUse
    {
        public IList<ISection> Sections { get; set; } = new List<ISection>();
    }
}
