/*
 * Generic export mapping from a setup-model UniqueReferenceEntity subtype to a card-model
 * UniqueReferenceEntity subtype. Callers name both types, because TTo cannot be inferred from the
 * argument.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFUniqueReferenceEntity = RallaRia.CommonDataFramework.ObjectModel.Setup.UniqueReferenceEntity;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IUniqueReferenceEntityMapper
    {
        TTo Map<TFrom, TTo>(TFrom uniqueReferenceEntity)
            where TFrom : CDFUniqueReferenceEntity
            where TTo : UniqueReferenceEntity, new();
    }
}
