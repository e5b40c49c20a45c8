using System.Collections.Generic;
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// A rank (row of sections) of a working function, with its positions.
    /// </summary>
    public class Rank
    {
        public uint Id { get; set; }

        public Offset LocalCenter { get; set; }

        public RankStream Stream { get; set; }

        public VariableNumber Width { get; set; }

        public IEnumerable<WorkingData> WorkingData { get; set; }

        public IEnumerable<WorkingElement> WorkingElements { get; set; }
    }
}
