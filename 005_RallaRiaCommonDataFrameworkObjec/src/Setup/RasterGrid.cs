using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A grid of cells stored column by column, west to east, each column south to north.
    /// </summary>
    public class RasterGrid : Shape
    {
        public RasterGrid()
        {
            Grid = new List<RasterGridColumn>();
        }

        public int NumberOfColumns { get; set; }

        public int NumberOfRows { get; set; }

        /// <summary>
        /// The south-west corner of the grid.
        /// </summary>
        public Point Origin { get; set; }

        public List<RasterGridColumn> Grid { get; set; }

        public IEnumerable<RasterGridColumn> EnumerableRasterGrid
        {
            get { return Grid; }
        }

        public override Geometry ToGeometry()
        {
            return new Geometry { GeometryType = GeometryType.RasterGrid, Shape = this };
        }
    }
}
