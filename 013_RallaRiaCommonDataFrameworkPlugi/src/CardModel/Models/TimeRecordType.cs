/*
 * Marks a time record as Preperation (0) or Travel (1).
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public enum TimeRecordType
    {
        Preperation = 0,
        Travel = 1
    }
}
