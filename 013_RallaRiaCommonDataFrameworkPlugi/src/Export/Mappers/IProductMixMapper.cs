/*
 * Defines how setup-model product mixes become card-model ProductMix objects. There is one
 * overload for a single mix and one for a list.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFProductMix = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IProductMixMapper
    {
        List<ProductMix> Map(List<CDFProductMix> productMixes);
        ProductMix Map(CDFProductMix productMix);
    }
}
