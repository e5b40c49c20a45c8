// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a logged task region.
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
    public class LogTaskRegion : ILogTaskRegion
    {
        public IMachine Machine { get; set; }

        public IOperator Operator { get; set; }

        public List<IImplement> Implements { get; set; } = new List<IImplement>();

        public List<ILogOperation> LogOperations { get; set; } = new List<ILogOperation>();

        public ILogTaskRegionSpatialShapeLayer SpatialLayer { get; set; }

        public IList<ITaskMeasurement> TaskMeasurements { get; set; } = new List<ITaskMeasurement>();
    }
}
