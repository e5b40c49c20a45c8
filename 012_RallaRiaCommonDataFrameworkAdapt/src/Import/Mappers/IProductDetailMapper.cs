/*
 * Contract that turns a list of ADAPT product components into setup-model ProductDetails. Here the
 * catalog is passed last.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IProductDetailMapper
    {
        List<ProductDetails> Map(List<ProductComponent> productComponents, Catalog catalog);
    }
}
