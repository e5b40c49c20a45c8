/*
 * Builds each CardModel on the real file system for the given path.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    public class CardModelFactory : ICardModelFactory
    {
        public ICardModel Create(string cardPath)
        {
            return new CardModel(cardPath);
        }
    }
}
