/*
 * Holds three display strings: a name, a version and the application the data came from.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class DisplayInformation
    {
        public string DisplayName { get; set; }

        public string Version { get; set; }

        public string SourceApplication { get; set; }
    }
}
