/*
 * Turns ADAPT work orders and work items into setup Task objects. Each Task gets an id, the work
 * order description as its name, an operator, a machine and implements. The machine and implements
 * are looked up in the catalog from the work item operations linked to the task, and the operator
 * comes from the work order's person roles. Every Task is marked active and stamped with today's
 * date at the time of mapping.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class TaskMapper : ITaskMapper
    {
        private readonly IOperatorMapper _operatorMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IImplementMapper _implementMapper;

        public TaskMapper()
            : this(new OperatorMapper(), new MachineMapper(), new ImplementMapper())
        {
        }

        public TaskMapper(IOperatorMapper operatorMapper, IMachineMapper machineMapper, IImplementMapper implementMapper)
        {
            _operatorMapper = operatorMapper;
            _machineMapper = machineMapper;
            _implementMapper = implementMapper;
        }

        /// <summary>
        /// Only work orders with no field ids are mapped. A null sequence gives null rather than an
        /// empty list.
        /// </summary>
        public List<Task> Map(Documents documents, Catalog catalog, IEnumerable<WorkOrder> workOrders)
        {
            return workOrders == null ? null : workOrders.Where(x => x.FieldIds == null || !x.FieldIds.Any()).Select(x => Map(documents, catalog, x)).ToList();
        }

        public Task Map(Documents documents, Catalog catalog, WorkItem workItem)
        {
            // Only the item's first work order id is used. SingleOrDefault throws if several work
            // orders share that reference id and returns null when none does.
            if (workItem == null || !workItem.WorkOrderIds.Any()) return null;

            var workOrder = documents.WorkOrders.SingleOrDefault(x => x.Id.ReferenceId == workItem.WorkOrderIds.First());
            if (workOrder == null) return null;

            // The operations are only those listed by this one work item.
            var workItemOperations = documents.WorkItemOperations.Where(x => workItem.WorkItemOperationIds.Contains(x.Id.ReferenceId)).ToList();

            var machine = catalog.GetMachine(workItemOperations);
            var implements = catalog.GetImplements(workItemOperations);

            return new Task
            {
                Id = workOrder.Id.FindRallaRiaId(),
                Active = true,
                LastModified = DateTime.Today,
                Name = workOrder.Description,
                Operator = _operatorMapper.Map(GetAdaptPerson(catalog, workOrder)),
                Machine = _machineMapper.Map(catalog, machine),
                Implements = _implementMapper.Map(catalog, implements)
            };
        }

        Task Map(Documents documents, Catalog catalog, WorkOrder workOrder)
        {
            var task = new Task
            {
                Id = workOrder.Id.FindRallaRiaId(),
                Active = true,
                LastModified = DateTime.Today,
                Name = workOrder.Description,
                Operator = _operatorMapper.Map(GetAdaptPerson(catalog, workOrder))
            };

            if (documents.WorkItems != null)
            {
                // Operations are pooled from every work item that references this work order. If
                // no work item does, or WorkItems is null, Machine and Implements stay unset.
                var workItems = documents.WorkItems.Where(x => x.WorkOrderIds != null && x.WorkOrderIds.Contains(workOrder.Id.ReferenceId)).ToList();

                if (workItems.Any())
                {
                    var workItemOperationIds = workItems.SelectMany(x => x.WorkItemOperationIds);
                    var workItemOperations = documents.WorkItemOperations.Where(x => workItemOperationIds.Contains(x.Id.ReferenceId)).ToList();
                    var machine = catalog.GetMachine(workItemOperations);
                    var implements = catalog.GetImplements(workItemOperations);

                    task.Machine = _machineMapper.Map(catalog, machine);
                    task.Implements = _implementMapper.Map(catalog, implements);
                }
            }


            return task;
        }

        /// <summary>
        /// Picks the first catalog person role that the work order references and whose role code
        /// is the operator type, then the person whose id matches that role's PersonId. It returns
        /// null when the roles, the work order's role ids or a match are missing, and the operator
        /// mapper turns that null into a null Operator.
        /// </summary>
        private static Person GetAdaptPerson(Catalog catalog, WorkOrder workOrder)
        {
            if (catalog.PersonRoles == null || workOrder.PersonRoleIds == null) return null;

            var personRole = catalog.PersonRoles.FirstOrDefault(x => workOrder.PersonRoleIds.Contains(x.Id.ReferenceId) && x.Role.Value.Code == AgGateway.ADAPT.Representation.RepresentationSystem.DefinedTypeEnumerationInstanceList.dtiPersonRoleOperator.ToModelEnumMember().Code);
            return personRole != null ? catalog.Persons.SingleOrDefault(x => x.Id.ReferenceId == personRole.PersonId) : null;
        }
    }
}
