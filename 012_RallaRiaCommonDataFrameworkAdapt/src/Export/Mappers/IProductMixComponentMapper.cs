/*
 * Declares the export contract that builds ADAPT ProductComponent objects from framework
 * ProductMixComponent entries, with one further ProductMixComponent passed separately as the
 * carrier.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IProductMixComponentMapper
    {
        List<ProductComponent> Map(Catalog catalog,
            List<ProductMixComponent> productMixComponents, ProductMixComponent carrier);
    }
}
