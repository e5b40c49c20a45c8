/*
 * Describes a circle track by its center Point and a set of radius, radial heading, radial shift
 * and distance quantities, each held as a VariableNumberRepresentation, plus a save method, tram
 * line attributes and a tagged entity.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class CircleTrack : UniqueEntity
    {
        /// <summary>
        /// The save method is a defined, string-valued choice, not a number.
        /// </summary>
        public DefinedValueRepresentation SaveMethod { get; set; }
        public VariableNumberRepresentation RadiusOffset { get; set; }
        public VariableNumberRepresentation RadialHeading { get; set; }
        public VariableNumberRepresentation RadialShift { get; set; }
        public VariableNumberRepresentation OriginalDistanceToCenter { get; set; }
        public VariableNumberRepresentation CircleEdgeRadius { get; set; }
        public Point CenterPoint { get; set; }
        public TramLineAttribute TramLineAttributes { get; set; }
        public UniqueEntity TaggedEntity { get; set; }
    }
}
