/*
 * Declares the export contract that builds ADAPT WorkOrder objects from Task objects, singly or as
 * a list, or from a list of Job objects.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface IWorkOrderMapper
    {
        List<WorkOrder> Map(List<Task> tasks, Catalog catalog, Documents documents, Context context);
        WorkOrder Map(Task task, Catalog catalog, Documents documents, Context context);
        /// <summary>
        /// The Job overload, unlike the two Task overloads, takes no Context.
        /// </summary>
        List<WorkOrder> Map(List<Job> jobs, Catalog catalog, Documents documents);
    }
}
