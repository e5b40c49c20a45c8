/*
 * Classifies a material's physical form; by declaration order Liquid is 1, Dry 2, Gas 3.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models
{
    public enum MaterialClassification
    {
        None,
        Liquid,
        Dry,
        Gas
    }
}
