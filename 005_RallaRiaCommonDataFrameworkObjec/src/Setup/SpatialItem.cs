using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A setup item with a geometry, its bounding box and the GPS signal it was recorded with.
    /// </summary>
    public class SpatialItem : UniqueEntity
    {
        public MBR Mbr { get; set; }

        public DefinedTypeValue SignalType { get; set; }

        public List<Geometry> GeometryCollection { get; set; }
    }
}
