/*
 * Generic product mapping from a setup-model product subtype to a chosen card-model product
 * subtype; the new() constraint lets implementations create TTo themselves.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFProduct = RallaRia.CommonDataFramework.ObjectModel.Setup.Product;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IProductMapper
    {
        TTo Map<TFrom, TTo>(TFrom product)
            where TFrom : CDFProduct
            where TTo : Product, new();
    }
}
