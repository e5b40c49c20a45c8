namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// Shapes and attribute rows are matched by index.
    /// </summary>
    public class ShapeLayer : IShapeLayer
    {
        public ShapeFile ShapeFile { get; set; }
        public ITable Table { get; set; }
    }
}
