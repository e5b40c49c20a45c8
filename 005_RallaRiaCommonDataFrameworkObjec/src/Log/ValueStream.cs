using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The values one working data logged over time.
    /// </summary>
    public class ValueStream
    {
        public uint Id { get; set; }

        public IEnumerable<ValueItem> DataItems { get; set; }
    }
}
