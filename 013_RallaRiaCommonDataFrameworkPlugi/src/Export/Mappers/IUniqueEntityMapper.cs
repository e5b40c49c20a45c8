/*
 * Generic export mapping from a setup-model UniqueEntity subtype to a card-model UniqueEntity
 * subtype; TTo needs a public parameterless constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFUniqueEntity = RallaRia.CommonDataFramework.ObjectModel.Setup.UniqueEntity;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IUniqueEntityMapper
    {
        TTo Map<TFrom, TTo>(TFrom uniqueEntity)
            where TFrom : CDFUniqueEntity
            where TTo : UniqueEntity, new();
    }
}
