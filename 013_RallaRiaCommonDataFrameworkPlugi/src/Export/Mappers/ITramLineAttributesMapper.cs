/*
 * Defines how a single setup-model tram line attribute (aliased TramLineAttributeModel) is
 * converted into the card-model TramLineAttribute.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using TramLineAttributeModel = RallaRia.CommonDataFramework.ObjectModel.Setup.TramLineAttribute;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface ITramLineAttributesMapper
    {
        TramLineAttribute Map(TramLineAttributeModel tramLineAttribute);
    }
}
