
/*
 * A SpatialItem with an elevation value and a byte quality value from 0 to 255, plus the name of
 * the quality column.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class SurveyData : SpatialItem
    {
        public string ElevationQualityValueColumnName { get; set; }
        public byte ElevationQualitySpatialValue { get; set; }
        public VariableNumberRepresentation ElevationSpatialValue { get; set; }
    }
}
