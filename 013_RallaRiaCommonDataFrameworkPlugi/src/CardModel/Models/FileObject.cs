/*
 * Names a file by its file name with extension and a separate Path string.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class FileObject
    {
        public string FilenameWithExtension { get; set; }

        public string Path { get; set; }
    }
}
