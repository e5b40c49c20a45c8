using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The position of the implement's GPS receiver.
    /// </summary>
    public class ImplementOffsetReceiverPoint : ReferencePoint
    {
        public VariableNumber VerticalReceiverToCuttingEdgeOffset { get; set; }
    }
}
