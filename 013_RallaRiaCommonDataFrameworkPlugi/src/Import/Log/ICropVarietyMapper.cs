/*
 * Converts a card-model Variety into a setup-model CropVariety. The second overload also takes a
 * setup-model Crop to go with the variety.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Variety = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Variety;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface ICropVarietyMapper
    {
        CropVariety Map(Variety variety);

        CropVariety Map(Variety variety, Crop crop);
    }
}
