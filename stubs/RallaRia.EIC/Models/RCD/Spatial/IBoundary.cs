// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a field boundary.
// Written from the callers in part 018; the card model is kept in a JSON file of its own.

using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.SpatialTools.Interfaces;
using RallaRia.EIC.SpatialTools;
using RallaRia.Representation.RepresentationSystem;
using System.Collections.Generic;
using System;

namespace RallaRia.EIC.Models.RCD.Spatial
{
    public interface IBoundary
    {
        Guid FieldID { get; set; }

        BoundaryType BoundaryType { get; set; }

        IMBR MBR { get; set; }

        GeometryType GeometryType { get; set; }

        DefPolygonShapeLayer ShapeLayer { get; set; }

        DefinedTypeValue SignalType { get; set; }

        List<IBoundaryAttribute> InteriorBoundaryAttributes { get; set; }

        IDictionary<BoundaryColumnType, ISpatialValueInt32> SpatialColumns { get; set; }
    }
}
