/*
 * Contract for turning ADAPT products into setup-model ProductMix objects, as a list or singly.
 * The using aliases fix Product to the ADAPT type and ProductMix to the setup-model type.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;
using ProductMix = RallaRia.CommonDataFramework.ObjectModel.Setup.ProductMix;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IProductMixMapper
    {
        List<ProductMix> Map(Catalog catalog, List<Product> productMixes);
        ProductMix Map(Catalog catalog, Product product);
    }
}
