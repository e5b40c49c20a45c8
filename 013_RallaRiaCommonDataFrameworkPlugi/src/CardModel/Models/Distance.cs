/*
 * Adds no members to DistanceChoice, so only its type tells it apart from RowDistance.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public class Distance : DistanceChoice
    {
    }
}
