using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The state of one section or row at one moment.
    /// </summary>
    public class WorkingElementItem
    {
        public long Id { get; set; }

        public long Time { get; set; }

        public bool State { get; set; }

        public StateItem Consolidated { get; set; }

        public VariableNumber LateralOffset { get; set; }

        public VariableNumber Width { get; set; }

        public UniqueEntity Product { get; set; }
    }
}
