using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The logged values of a working function, row by row in time.
    /// </summary>
    public class StreamView
    {
        public List<SpatialRow> SpatialRows { get; set; }
    }
}
