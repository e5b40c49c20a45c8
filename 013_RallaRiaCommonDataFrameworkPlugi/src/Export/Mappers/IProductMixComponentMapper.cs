/*
 * Defines how setup-model product mix components become card-model ProductMixComponent objects.
 * One overload maps a single component, the other maps a whole list.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFProductMixComponent = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface IProductMixComponentMapper
    {
        ProductMixComponent Map(CDFProductMixComponent productMixComponent);
        List<ProductMixComponent> Map(List<CDFProductMixComponent> productMixComponents);
    }
}
