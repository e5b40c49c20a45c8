using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Rasterises a polygon into a grid of variety or rate cells.
    /// </summary>
    public interface IPolygonConverter
    {
        RasterGrid ConvertPolygonToRasterGrid(Polygon polygon, MBR mbr, List<VarietyInfo> varieties);

        RasterGrid ConvertPolygonToRasterGrid(Polygon polygon, MBR mbr, List<double> rxRates);
    }
}
