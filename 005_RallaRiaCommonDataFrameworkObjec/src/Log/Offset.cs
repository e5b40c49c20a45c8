using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// An offset from a reference point, inline, lateral and in height.
    /// </summary>
    public class Offset
    {
        public VariableNumber Height { get; set; }

        public VariableNumber InlineOffset { get; set; }

        public VariableNumber LateralOffset { get; set; }
    }
}
