/*
 * Contract that turns a sequence of ADAPT work orders, with the catalog and documents, into a list
 * of setup-model Job objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IJobMapper
    {
        List<Job> Map(Catalog catalog, Documents documents, IEnumerable<WorkOrder> workOrder);
    }
}
