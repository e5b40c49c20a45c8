using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// One value set for an operation.
    /// </summary>
    public class OperationValue
    {
        public DefinedTypeValue DefinedValue { get; set; }

        public UserDefinedTypeInstance UserDefinedTypeInstance { get; set; }

        public VariableNumber VariableNumber { get; set; }
    }
}
