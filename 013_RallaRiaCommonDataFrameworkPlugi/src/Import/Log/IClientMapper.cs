/*
 * Converts a card-model Client into a setup-model Client; the return type is qualified because
 * Client is aliased to the card type.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Client = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Client;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IClientMapper
    {
        ObjectModel.Setup.Client Map(Client client);
    }
}
