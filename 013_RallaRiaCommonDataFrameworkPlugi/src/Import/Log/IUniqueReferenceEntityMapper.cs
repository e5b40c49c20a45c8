/*
 * Generic import mapping from a card-model UniqueReferenceEntity subtype to a setup-model
 * UniqueReferenceEntity subtype, created through its parameterless constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFUniqueReferenceEntity = RallaRia.CommonDataFramework.ObjectModel.Setup.UniqueReferenceEntity;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IUniqueReferenceEntityMapper
    {
        TTo Map<TFrom, TTo>(TFrom uniqueReferenceEntity)
            where TFrom : UniqueReferenceEntity
            where TTo : CDFUniqueReferenceEntity, new();
    }
}
