using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    ///  The minimum bounding rectangle of a shape, in degrees.
    /// </summary>
    public class MBR
    {
        public VariableNumber North { get; set; }

        public VariableNumber South { get; set; }

        public VariableNumber East { get; set; }

        public VariableNumber West { get; set; }
    }
}
