/*
 * Describes a spatial boundary by its type, a list of boundary attributes, its headland groups and
 * a reference to a tagged entity.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class Boundary : SpatialItem
    {
        public BoundaryType BoundaryType { get; set; }
        public List<BoundaryAttribute> BoundaryAttributes { get; set; }
        public List<HeadlandGroup> HeadlandGroups { get; set; }
        public UniqueEntity TaggedEntity { get; set; }
    }
}
