/*
 * Pairs an enter SequenceDefinition with an exit SequenceDefinition, each with its own distance
 * offset held as a VariableNumberRepresentation.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class BoundarySequence
    {
        public VariableNumberRepresentation EnterSequenceDistanceOffset { get; set; }
        public VariableNumberRepresentation ExitSequenceDistanceOffset { get; set; }
        public SequenceDefinition EnterSequence { get; set; }
        public SequenceDefinition ExitSequence { get; set; }
    }
}
