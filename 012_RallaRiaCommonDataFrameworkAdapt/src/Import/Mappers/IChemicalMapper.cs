/*
 * Declares the import contract that builds framework Chemical objects from ADAPT Products, singly
 * or as a list, given the Catalog.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IChemicalMapper
    { 
        /// <summary>
        /// isCarrier defaults to false; the list overload below offers no such flag.
        /// </summary>
        Chemical Map(Catalog catalog, Product product, bool isCarrier = false);
        List<Chemical> Map(Catalog catalog, List<Product> products);
    }
}
