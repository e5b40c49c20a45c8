/*
 * Base class for width settings; RowDistance adds a row count to it, while Distance adds nothing.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class DistanceChoice
    {
        public VariableNumberRepresentation Width { get; set; }
    }
}
