// Stand-in for the display maker's card SDK (RallaRia.EIC), which is not served: a field boundary.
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
    public class Boundary : IBoundary
    {
        public Guid FieldID { get; set; }

        public BoundaryType BoundaryType { get; set; }

        public IMBR MBR { get; set; }

        public GeometryType GeometryType { get; set; }

        public DefPolygonShapeLayer ShapeLayer { get; set; }

        public DefinedTypeValue SignalType { get; set; }

        public List<IBoundaryAttribute> InteriorBoundaryAttributes { get; set; } = new List<IBoundaryAttribute>();

        public IDictionary<BoundaryColumnType, ISpatialValueInt32> SpatialColumns { get; set; }
    }
}
