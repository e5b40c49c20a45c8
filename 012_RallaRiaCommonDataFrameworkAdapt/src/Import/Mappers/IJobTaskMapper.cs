/*
 * Contract that turns a single ADAPT work order, with the catalog and documents, into one
 * setup-model JobTask.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IJobTaskMapper
    {
        JobTask Map(Catalog catalog, Documents documents, WorkOrder workOrder);
    }
}
