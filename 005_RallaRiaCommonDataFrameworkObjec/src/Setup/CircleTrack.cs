/*
 * Holds a circular guidance track defined by a centre point. Its radius, heading, shift and
 * offsets are VariableNumbers, and each carries its own unit.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A circular guidance track around a pivot centre.
    /// </summary>
    public class CircleTrack : UniqueEntity
    {
        public Point CenterPoint { get; set; }

        public VariableNumber CircleEdgeRadius { get; set; }

        public VariableNumber RadialHeading { get; set; }

        public VariableNumber RadialShift { get; set; }

        public VariableNumber RadiusOffset { get; set; }

        /// <summary>
        /// SaveMethod is a DefinedTypeValue here, as it is in ABLine.
        /// </summary>
        public DefinedTypeValue SaveMethod { get; set; }

        public UniqueEntity TaggedEntity { get; set; }

        public VariableNumber OriginalDistanceToCenter { get; set; }

        public TramLineAttribute TramLineAttributes { get; set; }
    }
}
