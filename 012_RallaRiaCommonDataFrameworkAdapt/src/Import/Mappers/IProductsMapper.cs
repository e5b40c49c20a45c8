/*
 * Contract that gathers ADAPT products into a setup-model Products result in three ways: from one
 * product, from the whole catalog, or from a related set.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IProductsMapper
    {
        Products Map(Catalog catalog, Product product);
        /// <summary>
        /// MapSingle returns a UniqueEntity rather than Products.
        /// </summary>
        UniqueEntity MapSingle(Catalog catalog, Product product);
        Products Map(Catalog catalog);
        Products Map(Catalog catalog, IEnumerable<Product> relatedProducts);
    }
}
