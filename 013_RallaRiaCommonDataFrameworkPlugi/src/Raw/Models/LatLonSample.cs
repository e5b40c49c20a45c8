/*
 * Holds one sample of a single-point latitude/longitude stream: position, elevation, speed,
 * heading, accuracy, differential type, distance and yaw-rate values, plus the epoch reason and a
 * reverse flag. Each field is nullable, so a sample may carry only some of them.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class LatLonSample : SampleBase
    {
        public long? LatitudeDelta { get; set; }
        public long? LongitudeDelta { get; set; }
        public int? ElevationDelta { get; set; }
        public int? SpeedDelta { get; set; }
        public int? HeadingDelta { get; set; }
        public int? VerticalAccuracyDelta { get; set; }
        public int? Accuracy { get; set; }
        public EDataEpochReason? Reason { get; set; }
        public EDifferentialType? DifferentialType { get; set; }
        public int? DistanceDelta { get; set; }
        public int? YawRateDelta { get; set; }
        public bool? IsInreverse { get; set;  }
    }
}
