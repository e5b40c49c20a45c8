/*
 * Positions on an implement: the control point, rear connection and receiver as reference points,
 * plus the front, length and vertical cutting-edge distances.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The offsets of an implement.
    /// </summary>
    public class ImplementOffsets
    {
        public ReferencePoint ControlPoint { get; set; }

        public VariableNumber FrontOffset { get; set; }

        public VariableNumber ImplementLength { get; set; }

        public ReferencePoint RearConnectionPointOffset { get; set; }

        /// <summary>
        /// The receiver point adds a vertical offset to the cutting edge.
        /// </summary>
        public ImplementOffsetReceiverPoint ReceiverPoint { get; set; }

        public VariableNumber VerticalCuttingEdgeToInGroundOffset { get; set; }
    }
}
