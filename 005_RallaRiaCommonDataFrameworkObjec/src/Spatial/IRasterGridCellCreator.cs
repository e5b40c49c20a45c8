using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Creates one raster cell from the rings that cover it.
    /// </summary>
    public interface IRasterGridCellCreator
    {
        RasterGridCell Create<T>(UtmPolygon polygon, UtmPoint lowUtmPoint, double cellSize, List<T> legend, int cellIndexX, int cellIndexY, RasterPointCache exteriorRasterPointCache, RasterPointCache interiorRasterPointCache);
    }
}
