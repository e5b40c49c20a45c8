/*
 * Holds a straight guidance line defined by two points, together with its shift, heading and tram
 * line data.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A straight guidance line through an A and a B point.
    /// </summary>
    public class ABLine : SpatialItem
    {
        public Point APoint { get; set; }

        public Point BPoint { get; set; }

        /// <summary>
        /// The shifts and the heading are VariableNumbers, so each carries its own unit, while
        /// Slope is a bare double with no unit.
        /// </summary>
        public VariableNumber EastShiftComponent { get; set; }

        public VariableNumber NorthShiftComponent { get; set; }

        public VariableNumber Heading { get; set; }

        public DefinedTypeValue SaveMethod { get; set; }

        public double Slope { get; set; }

        public UniqueEntity TaggedEntity { get; set; }

        public long NumberOfSegments { get; set; }

        public SpatialProjection SpatialProjection { get; set; }

        public TramLineAttribute TramLineAttributes { get; set; }
    }
}
