/*
 * Declares the import contract that builds a framework EpaProduct from one ADAPT Product, given
 * the Catalog; the alias pins Product to the ADAPT type.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IEpaProductMapper
    {
        EpaProduct Map(Catalog catalog, Product adaptProduct);
    }
}
