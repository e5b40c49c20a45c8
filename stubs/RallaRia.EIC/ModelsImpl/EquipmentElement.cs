// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: an element (measured, metered, control or target) of a meter.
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
    public class EquipmentElement : IEquipmentElement
    {
        public global::RallaRia.Representation.RepresentationSystem.Representation Representation { get; set; }

        public bool IsDTColumn { get; set; }

        public bool IsVRColumn { get; set; }

        public ISpatialColumn DTSpatialColumn { get; set; }

        public ISpatialColumn VRSpatialColumn { get; set; }

        public VariableNumber Turnout { get; set; }
    }
}
