/*
 * A prescription given as three FileObject references named Shp, Dbf and Shx.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class ShapeFilePrescription: UniqueEntity
    {
        public FileObject Shp { get; set; }
        public FileObject Dbf { get; set; }
        public FileObject Shx { get; set; }
    }
}
