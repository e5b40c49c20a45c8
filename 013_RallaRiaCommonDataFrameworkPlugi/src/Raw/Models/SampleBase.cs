/*
 * Timing fields that every sample type inherits; both are nullable.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class SampleBase
    {
        public long? TimeDelta { get; set; }
        public long? ActualTime { get; set; }
    }
}
