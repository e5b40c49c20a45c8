/*
 * Declares the import contract that builds framework CropVariety objects from ADAPT Product
 * objects, singly or as a list, given the Catalog. The aliases fix which namespace supplies
 * Product and CropVariety.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Adapt = AgGateway.ADAPT.ApplicationDataModel;
using CropVariety = RallaRia.CommonDataFramework.ObjectModel.Setup.CropVariety;
using Product = AgGateway.ADAPT.ApplicationDataModel.Products.Product;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ICropVarietyMapper
    {
        CropVariety Map(Catalog catalog, Product product);

        List<CropVariety> Map(Catalog catalog, List<Product> products);
    }
}
