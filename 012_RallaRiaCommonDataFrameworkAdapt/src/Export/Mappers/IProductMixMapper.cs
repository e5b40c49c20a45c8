/*
 * Declares the export contract that maps framework ProductMix objects to ADAPT ProductMix objects,
 * singly or as a list; the CDF alias keeps the two same-named types apart.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using CDF = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IProductMixMapper
    {
        List<ProductMix> Map(Catalog catalog, List<CDF.ProductMix> productMixes);
        ProductMix Map(Catalog catalog, CDF.ProductMix productMix);
    }
}
