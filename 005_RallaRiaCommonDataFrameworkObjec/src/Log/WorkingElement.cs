using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// A part of a frame that works the ground: the whole implement, a section, a row or a meter.
    /// </summary>
    public class WorkingElement
    {
        public long Id { get; set; }

        public bool IsMasterLevel { get; set; }

        public bool IsMeterLevel { get; set; }

        public bool IsRowLevel { get; set; }

        public bool IsSectionLevel { get; set; }

        public Offset CenterOffset { get; set; }

        public Rank ParentRank { get; set; }

        public VariableNumber Width { get; set; }

        public IEnumerable<WorkingData> WorkingData { get; set; }

        public IEnumerable<WorkingElement> ChildElements { get; set; }

        public WorkingElement ParentElement { get; set; }

        public double LeftFraction { get; set; }

        public double RightFraction { get; set; }

        public double SizeFraction { get; set; }

        public uint StateIndex { get; set; }

        public ConsolidatedWorkingState WorkingState { get; set; }
    }
}
