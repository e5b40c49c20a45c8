/*
 * Holds one sample of a stream that tracks a left and a right latitude/longitude position,
 * together with the epoch reason and the implement heading, speed, distance and reverse values.
 * Every field is nullable, so any of them can be left unset.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class LatLonPairSample : SampleBase
    {
        public long? LeftLatitudeDelta { get; set; }
        public long? LeftLongitudeDelta { get; set; }
        public long? RightLatitudeDelta { get; set; }
        public long? RightLongitudeDelta { get; set; }
        public EDataEpochReason? Reason { get; set; }
        public int? ImplementHeadingDelta { get; set; }
        public int? SpeedDelta { get; set; }
        public int? DistanceDelta { get; set; }
        public bool? IsInReverse { get; set;  }
    }
}
