using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// The shapes of one shapefile, all of one shape type.
    /// </summary>
    public class ShapeFile
    {
        public List<ShapeModel> Shapes { get; set; }
        public ShapeType Type { get; set; }
        public BoundingBox MinimumBoundingBox { get; set; }
    }
}
