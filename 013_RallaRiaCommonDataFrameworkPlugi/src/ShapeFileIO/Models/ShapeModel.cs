using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// One shape record. For polygons each exterior part is followed by its interior parts.
    /// </summary>
    public class ShapeModel
    {
        public List<PartModel> Parts { get; set; }
        public ShapeType ShapeType { get; set; }
        public BoundingBox Box { get; set; }
    }
}
