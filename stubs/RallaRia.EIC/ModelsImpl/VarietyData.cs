// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the variety aliases of a variety locator layer.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.EIC.SpatialTools;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.ModelsImpl
{
    public class VarietyData : IVarietyData
    {
        public string DataPlaneID { get; set; }

        public Dictionary<Guid, byte> ProductAliasMap { get; set; } = new Dictionary<Guid, byte>();

        public ISpatialValue SpatialValue { get; set; }
    }
}
