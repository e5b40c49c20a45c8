/*
 * Contract for turning ADAPT logistics farms into setup-model Farm objects. It works on a whole
 * list or on one farm at a time.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IFarmMapper
    {
        List<Farm> Map(Catalog catalog, List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm> farms);
        Farm Map(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm farm);
    }
}
