// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: the logged points of a task region.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.Models.RCD.Log
{
    public interface ILogTaskRegionSpatialShapeLayer
    {
        void ResetShapeCursor();

        bool MoveToNextShape();

        DateTime UtcTime { get; }

        VariableNumber Latitude { get; }

        VariableNumber Longitude { get; }

        VariableNumber Elevation { get; }

        VariableNumber Heading { get; }

        VariableNumber DeltaDistance { get; }

        VariableNumber DeltaTime { get; }
    }
}
