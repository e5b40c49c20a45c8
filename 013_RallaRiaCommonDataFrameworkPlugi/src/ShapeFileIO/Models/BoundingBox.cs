namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// A box given by its corners; a new box has neither corner set.
    /// </summary>
    public class BoundingBox
    {
        public PointModel MaxPoint { get; set; }
        public PointModel MinPoint { get; set; }
    }
}
