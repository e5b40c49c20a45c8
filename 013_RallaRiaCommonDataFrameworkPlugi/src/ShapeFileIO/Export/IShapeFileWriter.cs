using RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models;

namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Export
{
    /// <summary>
    /// Writes a shape layer as a shapefile (.shp, .shx and .dbf beside each other).
    /// </summary>
    public interface IShapeFileWriter
    {
        void Write(string shpPath, IShapeLayer layer);
    }
}
