namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// A shapefile's shapes together with their attribute table, one table row per shape.
    /// </summary>
    public interface IShapeLayer
    {
        ShapeFile ShapeFile { get; set; }
        ITable Table { get; set; }
    }
}
