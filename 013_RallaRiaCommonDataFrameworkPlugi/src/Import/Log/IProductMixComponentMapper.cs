/*
 * Converts card-model product mix components into setup-model components, either one or a list.
 * Each call takes the concrete SetupModel rather than ISetupModel.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using SetupProductMixComponent = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMixComponent;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public interface IProductMixComponentMapper
    {
        List<SetupProductMixComponent> Map(List<CardModel.Models.ProductMixComponent> productMixComponents, SetupModel setupModel);

        SetupProductMixComponent Map(CardModel.Models.ProductMixComponent productMixComponent, SetupModel setupModel);
    }
}
