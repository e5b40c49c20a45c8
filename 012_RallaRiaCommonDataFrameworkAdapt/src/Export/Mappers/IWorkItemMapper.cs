/*
 * Declares the export contract that builds one ADAPT WorkItem from a Task and an ADAPT WorkOrder,
 * together with the Catalog, Documents and a Context.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IWorkItemMapper
    {
        WorkItem Map(Task task, WorkOrder workOrder, Catalog catalog, Documents documents, Context context);

    }
}
