/*
 * Builds the RallaRia job task for one work order. It follows the order's work item ids to work
 * items, then their operation ids to work item operations. From those operations the catalog
 * yields the implements and the machine, each converted by its own mapper. When a grower id is
 * present, it selects the operator from the catalog's persons. Name and Comment both carry the
 * order description, and LastModified comes from the order's time scopes.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class JobTaskMapper : IJobTaskMapper
    {
        private readonly IImplementMapper _implementMapper;
        private readonly IMachineMapper _machineMapper;
        private readonly IOperatorMapper _operatorMapper;

        public JobTaskMapper()
            : this(new ImplementMapper(), new MachineMapper(), new OperatorMapper())
        {
        }

        public JobTaskMapper(IImplementMapper implementMapper, IMachineMapper machineMapper, IOperatorMapper operatorMapper)
        {
            _implementMapper = implementMapper;
            _machineMapper = machineMapper;
            _operatorMapper = operatorMapper;
        }

        public JobTask Map(Catalog catalog, Documents documents, WorkOrder workOrder)
        {
            // Only the work order is checked for null; documents, catalog and the order's
            // WorkItemIds must be non-null whenever an order is given.
            if (workOrder == null)
            {
                return null;
            }

            // workItems and workItemOperationIds are deferred queries, so they are re-evaluated
            // for every operation tested in the filter below. ToList materialises the matched
            // operations once so that the implement and machine lookups share the same list.
            var workItems = documents.WorkItems.Where(x => { return workOrder.WorkItemIds.Contains(x.Id.ReferenceId); });
            var workItemOperationIds = workItems.SelectMany(x => { return x.WorkItemOperationIds; });
            var workItemOperations = documents.WorkItemOperations.Where(x => { return workItemOperationIds.Contains(x.Id.ReferenceId); }).ToList();

            var jobTask = new JobTask
            {
                Active = true,
                Comment = workOrder.Description,
                Id = workOrder.Id.FindRallaRiaId(),
                Implements = GetImplements(catalog, workItemOperations),
                LastModified = workOrder.TimeScopes.GetLastModified(),
                Machine = GetMachine(catalog, workItemOperations),
                Name = workOrder.Description,
                Operator = GetOperator(catalog, workOrder.GrowerId)
            };

            return jobTask;
        }

        private List<Implement> GetImplements(Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
        {
            var implements = catalog.GetImplements(workItemOperations);
            return _implementMapper.Map(catalog, implements);
        }

        private Machine GetMachine(Catalog catalog, IEnumerable<WorkItemOperation> workItemOperations)
        {
            DeviceElement machine = catalog.GetMachine(workItemOperations);
            return _machineMapper.Map(catalog, machine);
        }

        private Operator GetOperator(Catalog catalog, int? growerId)
        {
            // Without a grower id the task has no operator, and the catalog is not consulted.
            if (!growerId.HasValue)
            {
                return null;
            }

            // SingleOrDefault returns null when no person matches and throws when two persons
            // share the grower's reference id.
            var person = catalog.Persons.SingleOrDefault(x => x.Id.ReferenceId == growerId.Value);

            return _operatorMapper.Map(person);
        }
    }
}
