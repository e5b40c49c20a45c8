/*
 * Converts a card-model Farm into a setup-model Farm. The owning card-model Client is passed as
 * well, so the result can carry client information.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Client = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Client;
using Farm = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Farm;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IFarmMapper
    {
        ObjectModel.Setup.Farm Map(Farm farm, Client client);
    }
}
