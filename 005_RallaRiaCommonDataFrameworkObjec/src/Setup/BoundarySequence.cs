using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The functions run on entering and leaving a boundary.
    /// </summary>
    public class BoundarySequence
    {
        public SequenceDefinition EnterSequence { get; set; }

        public VariableNumber EnterSequenceDistanceOffset { get; set; }

        public SequenceDefinition ExitSequence { get; set; }

        public VariableNumber ExitSequenceDistanceOffset { get; set; }
    }
}
