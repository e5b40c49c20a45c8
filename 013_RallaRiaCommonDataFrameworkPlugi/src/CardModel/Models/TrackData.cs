/*
 * Shared shape of guidance tracks: A and B points, segment count, slope, and heading and
 * east/north shift values with their units.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class TrackData : SpatialItem
    {
        public Point APoint { get; set; }
        public Point BPoint { get; set; }

        public long NumberOfSegments { get; set; }

        public double Slope { get; set; }

        public VariableNumberRepresentation Heading { get; set; }

        public VariableNumberRepresentation EastShiftComponent { get; set; }

        public VariableNumberRepresentation NorthShiftComponent { get; set; }
    }
}
