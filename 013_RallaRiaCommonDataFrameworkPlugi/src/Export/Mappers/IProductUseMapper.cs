/*
 * Defines how a single setup-model product use (aliased CDFProductUse) is converted into the
 * card-model ProductUse on export.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFProductUse = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductUse;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IProductUseMapper
    {
        ProductUse Map(CDFProductUse productUse);
    }
}
