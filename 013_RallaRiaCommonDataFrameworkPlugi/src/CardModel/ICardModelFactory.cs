/*
 * Builds an ICardModel for the card found at a given path.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    public interface ICardModelFactory
    {
        ICardModel Create(string cardPath);
    }
}
