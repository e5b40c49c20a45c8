
/*
 * Extends SpatialItem with one elevation value and the name of the column it comes from; DitchData
 * and DrainDesign build on this class.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class ContourData : SpatialItem
    {
        public VariableNumberRepresentation ElevationSpatialValue { get; set; }
        public string ElevationColumn { get; set; }
    }
}
