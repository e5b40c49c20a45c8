/*
 * Produces a setup-model Fertilizer from either a card-model Variety or a card-model Fertilizer.
 * The return type is qualified because Fertilizer is aliased to the card type.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Fertilizer = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Fertilizer;
using Variety = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Variety;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IFertilizerMapper
    {
        ObjectModel.Setup.Fertilizer Map(Variety variety);

        ObjectModel.Setup.Fertilizer Map(Fertilizer fertilizer);
    }
}
