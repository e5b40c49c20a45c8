/*
 * Generic import mapping from a card-model UniqueEntity subtype to a setup-model UniqueEntity
 * subtype. A second overload starts from a card-model NamedEntity.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFUniqueEntity = RallaRia.CommonDataFramework.ObjectModel.Setup.UniqueEntity;
using NamedEntity = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.NamedEntity;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IUniqueEntityMapper
    {
        TTo Map<TFrom, TTo>(TFrom uniqueEntity)
            where TFrom : UniqueEntity
            where TTo : CDFUniqueEntity, new();

        /// <summary>
        /// Only T is generic here, so callers name only the target type, for example
        /// Map&lt;SomeSetupEntity&gt;(namedEntity).
        /// </summary>
        T Map<T>(NamedEntity entity) where T : CDFUniqueEntity, new();
    }
}
