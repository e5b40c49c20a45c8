/*
 * A sample carrying one nullable long value alongside the inherited timing fields.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Raw.Models
{
    public class ValueSample : SampleBase
    {
        public long? ValueDelta { get; set; }
    }
}
