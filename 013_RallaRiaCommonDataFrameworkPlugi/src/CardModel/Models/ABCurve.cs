/*
 * A guidance curve on track data, with tram-line attributes and the entity it is tagged to.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class ABCurve : TrackData
    {
        public TramLineAttribute TramLineAttribute { get; set; }
        public UniqueEntity TaggedEntity{ get; set; }
    }
}
