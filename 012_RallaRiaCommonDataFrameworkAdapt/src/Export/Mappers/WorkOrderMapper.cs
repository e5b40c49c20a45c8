/*
 * Builds ADAPT work orders from tasks and jobs and stores each one in the shared Documents. Each
 * Map call first looks for an existing order carrying the source id and returns it instead, so
 * repeated exports of the same task or job reuse one order. Tasks supply an operator, a
 * modification time and work items, while jobs supply fields, farms, grower, notes, statuses and a
 * planned start. Catalog and Documents are read and changed across calls, so the grower lookup
 * needs the matching farms to be in the catalog already.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;
using Field = AgGateway.ADAPT.ApplicationDataModel.Logistics.Field;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class WorkOrderMapper : IWorkOrderMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly INoteMapper _noteMapper;
        private readonly IStatusUpdateMapper _statusUpdateMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;
        private readonly IPersonRoleMapper _personRoleMapper;
        private readonly IWorkItemMapper _workItemMapper;

        /// <summary>
        /// Builds concrete default mappers for every collaborator.
        /// </summary>
        public WorkOrderMapper()
            : this(new UniqueIdMapper(), new FieldMapper(), new NoteMapper(), new StatusUpdateMapper(), new TimeScopeMapper(), new PersonRoleMapper(), new WorkItemMapper())
        {
        }

        /// <summary>
        /// The arguments are stored without null checks, and a null collaborator fails only when it
        /// is first used.
        /// </summary>
        public WorkOrderMapper(IUniqueIdMapper uniqueIdMapper, IFieldMapper fieldMapper, INoteMapper noteMapper, IStatusUpdateMapper statusUpdateMapper,
            ITimeScopeMapper timeScopeMapper, IPersonRoleMapper personRoleMapper, IWorkItemMapper workItemMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _fieldMapper = fieldMapper;
            _noteMapper = noteMapper;
            _statusUpdateMapper = statusUpdateMapper;
            _timeScopeMapper = timeScopeMapper;
            _personRoleMapper = personRoleMapper;
            _workItemMapper = workItemMapper;
        }

        /// <summary>
        /// A null list gives null rather than an empty list, and otherwise each task is mapped in
        /// order.
        /// </summary>
        public List<WorkOrder> Map(List<Task> tasks, Catalog catalog, Documents documents, Context context)
        {
            if (tasks == null) return null;
            return tasks.Select(x => Map(x, catalog, documents, context)).ToList();
        }

        public WorkOrder Map(Task task, Catalog catalog, Documents documents, Context context)
        {
            // When a stored order already carries this task id, it is returned unchanged. Single
            // throws if zero or several orders match by IsMatchingId.
            if (documents.WorkOrders.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(task.Id)) return documents.WorkOrders.Single(x => x.Id.IsMatchingId(task.Id.ToString()));

            var workOrder = new WorkOrder
            {
                Description = task.Name,
                PersonRoleIds = FindAndMapPersonRole(task.Operator, catalog),
                TimeScopes = FindAndMapTimeScopes(task.LastModified, catalog, DateContextEnum.Modification)
            };
            // The task id is recorded as a unique id so later lookups by FindRallaRiaId can find
            // this work order.
            workOrder.Id.UniqueIds.Add(_uniqueIdMapper.Map(task.Id));
            // With no machine but at least one implement, only the work-item mapper runs. With a
            // machine, work items are mapped and then linked. With neither, the order has no work
            // items.
            if (task.Machine == null && task.Implements != null && task.Implements.Any())
            {
                FindAndMapWorkItem(task, catalog, documents, workOrder, context);
            }
            else if (task.Machine != null)
            {
                LinkWorkItemsToWorkOrder(task, catalog, documents, workOrder, context);
            }
            // The order is added only if no stored order has the same RallaRia id.
            AddToDocuments(documents, workOrder);
            return workOrder;
        }

        public List<WorkOrder> Map(List<Job> jobs, Catalog catalog, Documents documents)
        {
            if (jobs == null) return null;
            return jobs.Select(x => Map(x, catalog, documents)).ToList();
        }

        private WorkOrder Map(Job job, Catalog catalog, Documents documents)
        {
            // Reuses an existing order for this job id in the same way as for tasks.
            if (documents.WorkOrders.Select(x => x.Id.FindRallaRiaId()).ToList().Contains(job.Id)) return documents.WorkOrders.Single(x => x.Id.IsMatchingId(job.Id.ToString()));

            // Fields are mapped first because the field, farm and grower ids are all derived from
            // them.
            var fields = FindAndMapFields(job.FieldDefinitions, catalog);
            var workOrder = new WorkOrder
            {
                Description = job.Name,
                FieldIds = fields.Select(x => x.Id.ReferenceId).ToList(),
                FarmIds = fields.Select(x => x.FarmId.GetValueOrDefault()).ToList(),
                GrowerId = FindAndMapGrower(fields, catalog),
                Notes = FindAndMapReferenceNotes(job.JobNotes, catalog),
                StatusUpdates = _statusUpdateMapper.Map(job.JobStatus),
                TimeScopes = FindAndMapTimeScopes(job.PlannedDate, catalog, DateContextEnum.ProposedStart)
            };
            // Both the job sequence and the job id are recorded, sequence first.
            workOrder.Id.UniqueIds.Add(_uniqueIdMapper.Map(job.Sequence));
            workOrder.Id.UniqueIds.Add(_uniqueIdMapper.Map(job.Id));

            AddToDocuments(documents, workOrder);
            return workOrder;
        }

        /// <summary>
        /// After the task's work items are mapped, every document work item that references an
        /// operation of one of the machine's device elements also gets this order's reference id.
        /// </summary>
        private void LinkWorkItemsToWorkOrder(Task task, Catalog catalog, Documents documents, WorkOrder workOrder, Context context)
        {
            FindAndMapWorkItem(task, catalog, documents, workOrder, context);
            // Catalog device elements are selected when their RallaRia id equals the machine id.
            var deviceElementsInCatalog = catalog.DeviceElements.Where(x => x.Id.FindRallaRiaId() == task.Machine.Id).ToList();
            var workItemOperations = catalog.GetWorkItemOperations(documents, deviceElementsInCatalog);
            var workItemOperationIds = workItemOperations.Select(x => x.Id.ReferenceId);
            var adaptWorkItemOperations =
                documents.WorkItems.Where(x => x.WorkItemOperationIds.Any(idRef => workItemOperationIds.Contains(idRef))).ToList();
            foreach (var workItem in adaptWorkItemOperations)
            {
                // A null WorkOrderIds list is created before the id is added.
                if (workItem.WorkOrderIds == null) workItem.WorkOrderIds = new List<int>();
                workItem.WorkOrderIds.Add(workOrder.Id.ReferenceId);
            }
        }

        private void FindAndMapWorkItem(Task task, Catalog catalog, Documents documents, WorkOrder workOrder, Context context)
        {
            _workItemMapper.Map(task, workOrder, catalog, documents, context);
        }

        /// <summary>
        /// Returns a list with zero or one id and never null.
        /// </summary>
        private List<int> FindAndMapPersonRole(Operator @operator, Catalog catalog)
        {
            var personRoleIds = new List<int>();
            var personRole = _personRoleMapper.Map(@operator, catalog);
            if (personRole != null) personRoleIds.Add(personRole.Id.ReferenceId);
            return personRoleIds;
        }

        /// <summary>
        /// Returns an empty list when the time-scope mapper gives null, so the property is never
        /// null.
        /// </summary>
        private List<TimeScope> FindAndMapTimeScopes(DateTime? dateTime, Catalog catalog, DateContextEnum dateContext)
        {
            var timeScope = _timeScopeMapper.Map(dateTime, catalog, dateContext);
            if (timeScope == null) return new List<TimeScope>();
            return new List<TimeScope>{timeScope};
        }

        private List<Note> FindAndMapReferenceNotes(List<JobNote> jobNotes, Catalog catalog)
        {
            // Null notes give an empty list instead of being passed to the note mapper.
            return jobNotes == null ? new List<Note>() : _noteMapper.Map(jobNotes, catalog);
        }

        private List<Field> FindAndMapFields(IEnumerable<FieldDefinition> fieldDefinitions, Catalog catalog)
        {
            if (fieldDefinitions == null) return new List<Field>();
            // Takes the Field from each definition and maps the whole list in one call.
            var cdfFields = fieldDefinitions.Select(x => x.Field).ToList();
            return _fieldMapper.Map(cdfFields, catalog);
        }

        private int? FindAndMapGrower(IEnumerable<Field> fields, Catalog catalog)
        {
            var adaptFarmsIds = fields.Select(x => x.FarmId).ToList();
            // Returns the grower of the first catalog farm whose reference id appears among the
            // fields' farm ids, or null if no farm matches.
            return catalog.Farms.FirstOrDefault(x => adaptFarmsIds.Contains(x.Id.ReferenceId))?.GrowerId;
        }

        private void AddToDocuments(Documents documents, WorkOrder workOrder)
        {
            // SingleOrDefault throws if two or more stored orders already share this RallaRia id.
            var exists = documents.WorkOrders.SingleOrDefault(x => x.Id.FindRallaRiaId() == workOrder.Id.FindRallaRiaId());
            if (exists == null)
            {
                documents.AddToCollection(workOrder);
            }
        }
    }
}
