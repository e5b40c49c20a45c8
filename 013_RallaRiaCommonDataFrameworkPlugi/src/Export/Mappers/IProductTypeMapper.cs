/*
 * Converts setup-model product types into card-model ProductType values. The setup type is written
 * as ObjectModel.Setup.ProductType because plain ProductType means the card-model type here.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IProductTypeMapper
    {
        ProductType Map(ObjectModel.Setup.ProductType productType);
        List<ProductType> Map(List<ObjectModel.Setup.ProductType> productType);
    }
}
