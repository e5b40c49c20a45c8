/*
 * Contract for turning ADAPT product components into setup-model ProductMixComponent objects, as a
 * list or singly.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
   public interface IProductMixComponentMapper
    {
        List<ProductMixComponent> Map(Catalog catalog, List<ProductComponent> productComponents);
        /// <summary>
        /// Only this single overload takes isCarrier, which defaults to false when omitted.
        /// </summary>
        ProductMixComponent Map(Catalog catalog, ProductComponent productComponent, bool isCarrier = false);
    }
}
