/*
 * A guidance line built on TrackData. It adds a save method given as a defined value, tram-line
 * attributes, a spatial projection and the entity it is tagged to.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class ABLine : TrackData
    {
        public DefinedValueRepresentation SaveMethod { get; set; }

        public TramLineAttribute TramLineAttributes { get; set; }

        public SpatialProjection SpatialProjection { get; set; }

        public UniqueEntity TaggedEntity { get; set; }
    }
}
