
/*
 * Describes a curved tracked line as a SpatialItem with east and north shift components, a
 * reference latitude and longitude, the SpatialProjection used with them, and a tagged entity.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class CurvedTrackedLine : SpatialItem
    {
        public VariableNumberRepresentation EastShiftComponent { get; set; }
        public VariableNumberRepresentation NorthShiftComponent { get; set; }
        public VariableNumberRepresentation ReferenceLatitude { get; set; }
        public VariableNumberRepresentation ReferenceLongitude { get; set; }
        public SpatialProjection SpatialProjection { get; set; }
        public UniqueEntity TaggedEntity { get; set; }
    }
}
