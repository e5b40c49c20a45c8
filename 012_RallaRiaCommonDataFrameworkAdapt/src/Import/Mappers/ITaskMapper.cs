/*
 * Contract for turning ADAPT work documents into setup-model Task objects. In both overloads the
 * documents come before the catalog.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface ITaskMapper
    {
        List<Task> Map(Documents documents, Catalog catalog, IEnumerable<WorkOrder> workOrders);
        /// <summary>
        /// This single overload takes a WorkItem, while the list overload takes WorkOrder objects.
        /// </summary>
        Task Map(Documents documents, Catalog catalog, WorkItem workOrders);
    }
}
