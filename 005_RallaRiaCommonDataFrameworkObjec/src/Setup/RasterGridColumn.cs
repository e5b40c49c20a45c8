using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// One column of a raster grid, cells from south to north.
    /// </summary>
    public class RasterGridColumn
    {
        public int Id { get; set; }

        public List<RasterGridCell> Cells { get; set; }
    }
}
