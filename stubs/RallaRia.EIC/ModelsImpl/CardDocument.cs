// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the content of one card profile.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using Newtonsoft.Json;
using RallaRia.EIC.Models.RCD.Log;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    /// <summary>
    /// Everything a card profile holds: its setup, boundaries, layers and logs.
    /// </summary>
    public class CardDocument
    {
        public ISetup Setup { get; set; }

        public List<IBoundary> Boundaries { get; set; } = new List<IBoundary>();

        public List<IPrescriptionLayer> PrescriptionLayers { get; set; } = new List<IPrescriptionLayer>();

        public List<IVarietyLocatorLayer> VarietyLocatorLayers { get; set; } = new List<IVarietyLocatorLayer>();

        public List<ILogStream> LogStreams { get; set; } = new List<ILogStream>();
    }
}
