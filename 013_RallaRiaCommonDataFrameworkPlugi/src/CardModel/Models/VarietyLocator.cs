/*
 * Places crop varieties on a spatial item: each VarietyInfo pairs a CropVariety with a shape
 * lookup id.
 */
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class VarietyLocator : SpatialItem
    {
        public List<VarietyInfo> Varieties { get; set; }
        public UniqueEntity TaggedEntity { get; set; }
    }

    public class VarietyInfo
    {
        public CropVariety Variety { get; set; }
        public int ShapeLookupId { get; set; }
    }
}
