/*
 * Generic import mapping from a card-model Entity subtype to a setup-model Entity subtype, which
 * is created through its parameterless constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFEntity = RallaRia.CommonDataFramework.ObjectModel.Setup.Entity;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IEntityMapper
    {
        TTo Map<TFrom, TTo>(TFrom entity)
            where TFrom : Entity
            where TTo : CDFEntity, new();
    }
}
