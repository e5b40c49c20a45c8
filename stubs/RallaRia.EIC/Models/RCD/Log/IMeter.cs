// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a meter of logged equipment.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.Models.RCD.Log
{
    public interface IMeter
    {
        IEquipmentElement MeasuredElement { get; set; }

        IEquipmentElement MeteredElement { get; set; }

        IEquipmentElement ControlElement { get; set; }

        IEquipmentElement TargetElement { get; set; }

        bool HasRates { get; set; }

        List<ISection> Sections { get; set; }
    }
}
