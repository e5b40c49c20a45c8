/*
 * Exports a RallaRia task as an ADAPT WorkItem tied to one work order. The work item's operations
 * come first from the task's implements and then from its machine. Implement operations are reused
 * when the catalog returns any for the matching device elements; otherwise they are created
 * through the operation mapper. The machine's operation is appended last, and the new WorkItem is
 * added to the documents before it is returned.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
	public class WorkItemMapper : IWorkItemMapper
	{
		private readonly IWorkItemOperationMapper _workItemOperationMapper;
		public WorkItemMapper() : this(new WorkItemOperationMapper()){}

		public WorkItemMapper(IWorkItemOperationMapper workItemOperationMapper)
		{
			_workItemOperationMapper = workItemOperationMapper;
		}

		public WorkItem Map(Task task, WorkOrder workOrder, Catalog catalog, Documents documents, Context context)
		{
			var workItem = new WorkItem
			{
				WorkOrderIds = new List<int> {workOrder.Id.ReferenceId},
				WorkItemOperationIds = FindAndMapWorkItemOperations(task.Implements, task.Machine, catalog, documents, context)
			};
			documents.AddToCollection(workItem);

			return workItem;
		}

		private List<int> FindAndMapWorkItemOperations(List<Implement> cdfImplements, Machine machine, Catalog catalog, Documents documents, Context context)
		{
			List<int> workItemOperationIds = FindAndMapImplementWorkItemOperations(cdfImplements, catalog, documents, context);

			// A null machine yields no operation, so the list may hold only implement ids or be
			// empty.
			WorkItemOperation workItemOperation = _workItemOperationMapper.Map(machine, catalog, documents, context);
			if (workItemOperation != null)
			{
				workItemOperationIds.Add(workItemOperation.Id.ReferenceId);
			}

			return workItemOperationIds;
		}

		private List<int> FindAndMapImplementWorkItemOperations(List<Implement> cdfImplements, Catalog catalog,
			Documents documents, Context context)
		{
			if (cdfImplements == null || !cdfImplements.Any())
			{
				return new List<int>();
			}

			// Catalog device elements are matched to the task's implements through their RallaRia
			// ids.
			IEnumerable<DeviceElement> implements = catalog.DeviceElements.Where(x => cdfImplements.Select(y => y.Id).Contains(x.Id.FindRallaRiaId()));
			List<WorkItemOperation> existingWorkItemOperations = catalog.GetWorkItemOperations(documents, implements);

			// When any existing operations are found, their ids are returned and no new operations
			// are created for the implements.
			if (existingWorkItemOperations != null && existingWorkItemOperations.Any())
			{
				return existingWorkItemOperations.Select(x => x.Id.ReferenceId).ToList();
			}

			// Reached only when no existing operation was found; one new operation is created for
			// each non-null implement.
			List<WorkItemOperation> newWorkItemOperations = _workItemOperationMapper.Map(cdfImplements, catalog, documents, context);
			if (newWorkItemOperations != null)
			{
				return newWorkItemOperations.Select(x => x.Id.ReferenceId).ToList();
			}

			return new List<int>();
		}
	}
}
