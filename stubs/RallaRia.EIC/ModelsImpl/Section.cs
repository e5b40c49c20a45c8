// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a section of logged equipment.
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
    public class Section : ISection
    {
        public int ID { get; set; }

        public VariableNumber Width { get; set; }

        public VariableNumber InlineOffset { get; set; }

        public VariableNumber LateralOffset { get; set; }

        public VariableNumber VerticalOffset { get; set; }

        public RecordingState RecordingState { get; set; }

        public List<IMeter> ReferringMeters { get; set; } = new List<IMeter>();
    }
}
