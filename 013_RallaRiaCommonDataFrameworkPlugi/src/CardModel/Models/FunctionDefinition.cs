/*
 * Describes one function of a sequence: its type and action as defined values, a numeric value,
 * and the distance and time at which it activates.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class FunctionDefinition
    {
        public DefinedValueRepresentation FunctionType { get; set; }
        public DefinedValueRepresentation FunctionAction { get; set; }
        public VariableNumberRepresentation FunctionValue { get; set; }
        public VariableNumberRepresentation FunctionActivationDistance { get; set; }
        public VariableNumberRepresentation FunctionActivationTime { get; set; }
    }
}
