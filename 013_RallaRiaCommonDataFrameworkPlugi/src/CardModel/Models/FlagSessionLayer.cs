
/*
 * A SpatialItem for flags from one session: the named Flag, its FlagType, a width with the id of
 * its width data plane, and a tagged entity.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class FlagSessionLayer : SpatialItem
    {
        public VariableNumberRepresentation Width { get; set; }
        public Flag NamedFlag { get; set; }
        public string Session { get; set; }
        public FlagType FlagType { get; set; }
        public string WidthDataPlaneId { get; set; }
        public UniqueEntity TaggedEntity { get; set; }
    }
}
