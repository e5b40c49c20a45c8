/*
 * Declares the export contract that maps a list of ProductDetails into ADAPT ProductComponent
 * objects, with the Catalog passed first.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IProductComponentsMapper
    {
        List<ProductComponent> Map(Catalog catalog, List<ProductDetails> productDetails);
    }
}
