using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// An offset from the machine's reference point.
    /// </summary>
    public class ReferencePoint
    {
        public VariableNumber InlineOffset { get; set; }

        public VariableNumber LateralOffset { get; set; }

        public DefinedTypeValue LateralOffsetType { get; set; }
    }
}
