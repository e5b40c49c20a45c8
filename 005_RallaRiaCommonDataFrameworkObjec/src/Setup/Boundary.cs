/*
 * Holds a field boundary: its type, the field it belongs to, attributes saying how its parts may
 * be driven, and its headland groups.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A field boundary with its headlands.
    /// </summary>
    public class Boundary : SpatialItem
    {
        public List<BoundaryAttribute> BoundaryAttributes { get; set; }

        public BoundaryType BoundaryType { get; set; }

        public List<HeadlandGroup> HeadlandGroups { get; set; }

        public Field TaggedEntity { get; set; }
    }
}
