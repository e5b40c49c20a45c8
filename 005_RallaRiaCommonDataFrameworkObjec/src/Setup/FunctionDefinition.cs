using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// One function of a sequence and when it fires.
    /// </summary>
    public class FunctionDefinition
    {
        public DefinedTypeValue FunctionAction { get; set; }

        public VariableNumber FunctionActivationDistance { get; set; }

        public VariableNumber FunctionActivationTime { get; set; }

        public DefinedTypeValue FunctionType { get; set; }

        public VariableNumber FunctionValue { get; set; }
    }
}
