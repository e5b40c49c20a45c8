using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The positions a GPS receiver logged over time.
    /// </summary>
    public class LocationStream
    {
        public uint Id { get; set; }

        public IEnumerable<LocationItem> DataItems { get; set; }
    }
}
