/*
 * Defines how a card-model Brand is converted into the setup-model Brand on import.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IBrandMapper
    {
        Brand Map(RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Brand brand);
    }
}
