/*
 * Declares a list form and a single farm mapping into the catalog, plus a form that maps a client
 * into a catalog farm.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Farm = AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    /// <summary>
    /// Maps setup farms, and clients, into catalog farms.
    /// </summary>
    public interface IFarmMapper
    {
        List<Farm> Map(List<ObjectModel.Setup.Farm> farms, Catalog catalog);
        Farm Map(ObjectModel.Setup.Farm cdfFarm, Catalog catalog);
        /// <summary>
        /// A client maps to the same catalog Farm type as a farm.
        /// </summary>
        Farm Map(Client cdfClient, Catalog catalog);
    }
}
