/*
 * Contract for turning ADAPT products into setup-model Fertilizer objects, either one product at a
 * time or as a list.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFertilizerMapper
    {
         /// <summary>
         /// isCarrier defaults to false when omitted, and the list overload takes no such flag.
         /// </summary>
         Fertilizer Map(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Products.Product product, bool isCarrier = false);
         List<Fertilizer> Map(Catalog catalog, List<AgGateway.ADAPT.ApplicationDataModel.Products.Product> products);
    }
}
