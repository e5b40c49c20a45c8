/*
 * Produces a setup-model Chemical on import from one of two card-model sources. Which overload
 * runs depends on the argument type: a card Variety or a card Chemical.
 */
using Chemical = RallaRia.CommonDataFramework.ObjectModel.Setup.Chemical;
using Variety = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Variety;
using CardChemical = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Chemical;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IChemicalMapper
    {
        Chemical Map(Variety variety);

        Chemical Map(CardChemical chemical);
    }
}
