/*
 * Declares a list form and a single form of fertilizer mapping, catalog first.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps setup fertilizers into catalog fertilizer products.
    /// </summary>
    public interface IFertilizerProductMapper
    {
        /// <summary>
        /// Takes and returns lists.
        /// </summary>
        List<FertilizerProduct> Map(Catalog catalog, List<Fertilizer> fertilizers);
        FertilizerProduct Map(Catalog catalog, Fertilizer fertilizer);
    }
}
