/*
 * Extends ContourData with a signal type value and the name of its column, plus string ids for the
 * ditch track and its data set.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class DitchData : ContourData
    {
        public DefinedValueRepresentation SignalTypeSpatialValue { get; set; }
        public string SignalTypeColumn { get; set; }
        public string DitchTrackID { get; set; }
        public string DitchTrackDataSetID { get; set; }
    }
}
