using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The section states logged over time.
    /// </summary>
    public class StateStream
    {
        public uint Id { get; set; }

        public IEnumerable<StateItem> DataItems { get; set; }
    }
}
