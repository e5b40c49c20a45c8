using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.ShapeFileIO.Models
{
    /// <summary>
    /// One ring of a polygon shape: an outer ring or a hole.
    /// </summary>
    public class PartModel
    {
        public List<PointModel> Points { get; set; }
        public bool IsExterior { get; set; }
    }
}
