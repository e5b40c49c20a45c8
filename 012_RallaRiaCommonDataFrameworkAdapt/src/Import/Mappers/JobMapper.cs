/*
 * Turns ADAPT work orders into RallaRia jobs. Each order's field ids are resolved against the
 * catalog. Notes, status, the job task and the planned date are handed to separate mappers. Null
 * orders and orders with no field ids are dropped, so the result can be shorter than the input.
 * Each job is marked active, stamped with today's date, and takes its Guid, string id and sequence
 * from the work order's compound identifier.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;

    public class JobMapper : IJobMapper
    {
        private readonly IFieldDefinitionMapper _fieldDefinitionMapper;
        private readonly IJobNoteMapper _jobNoteMapper;
        private readonly IJobStatusMapper _jobStatusMapper;
        private readonly IJobTaskMapper _jobTaskMapper;
        private readonly IDateTimeMapper _dateTimeMapper;

        public JobMapper()
            : this(new FieldDefinitionMapper(), new JobNoteMapper(), new JobStatusMapper(), new JobTaskMapper(), new DateTimeMapper())
        {
        }

        public JobMapper(IFieldDefinitionMapper fieldDefinitionMapper, IJobNoteMapper jobNoteMapper, IJobStatusMapper jobStatusMapper, IJobTaskMapper jobTaskMapper, IDateTimeMapper dateTimeMapper)
        {
            _fieldDefinitionMapper = fieldDefinitionMapper;
            _jobNoteMapper = jobNoteMapper;
            _jobStatusMapper = jobStatusMapper;
            _jobTaskMapper = jobTaskMapper;
            _dateTimeMapper = dateTimeMapper;
        }

        public List<Job> Map(Catalog catalog, Documents documents, IEnumerable<WorkOrder> workOrder)
        {
            // A null sequence returns null, while an empty sequence returns an empty list.
            if (workOrder == null)
            {
                return null;
            }

            // Null orders are removed first so that the FieldIds test below never dereferences a
            // null element.
            var orders = workOrder.Where(wo => wo != null);
            // Orders with a null or empty FieldIds list are skipped. For example, three orders
            // where one has no field ids produce two jobs.
            return orders
                .Where(wo => { return wo.FieldIds != null && wo.FieldIds.Any(); })
                .Select(wo => { return Map(catalog, documents, wo); })
                .ToList();
        }

        private Job Map(Catalog catalog, Documents documents, WorkOrder workOrder)
        {
            // PlannedDate is nullable, and PlannedDateSpecified reports whether a planned-start
            // time scope produced a value.
            var plannedDate = _dateTimeMapper.Map(workOrder.TimeScopes, DateContextEnum.Plannedstart);
            // The same identifier fills both Id and StringGuid, so the two always agree.
            var id = workOrder.Id.FindRallaRiaId();

            // Sequence casts the long id to int. In the default unchecked context, an id outside
            // the int range wraps around rather than throwing.
            return new Job
            {
                Id = id,
                StringGuid = id.ToString(),
                Active = true,
                FieldDefinitions = FindAndMapFieldDefinitions(catalog, workOrder.FieldIds),
                JobNotes = _jobNoteMapper.Map(workOrder.Notes),
                JobStatus = FindAndMapJobStatus(workOrder.StatusUpdates),
                JobTask = _jobTaskMapper.Map(catalog, documents, workOrder),
                LastModified = DateTime.Today,
                Name = workOrder.Description,
                PlannedDate = plannedDate,
                PlannedDateSpecified = plannedDate.HasValue,
                Sequence = (int)workOrder.Id.FindRallaRiaLongId()
            };
        }

        private JobStatus FindAndMapJobStatus(List<StatusUpdate> statusUpdates)
        {
            // A null list, an empty list or a null first entry all give Unknown. Only the first
            // status update is ever mapped, never a later one.
            if (statusUpdates == null || !statusUpdates.Any() || statusUpdates.FirstOrDefault() == null)
            {
                return JobStatus.Unknown;
            }

            return _jobStatusMapper.Map(statusUpdates.First().Status);
        }

        private List<FieldDefinition> FindAndMapFieldDefinitions(Catalog catalog, List<int> fieldIds)
        {
            // A catalog field matches when its ReferenceId appears in the order's FieldIds. Ids
            // with no catalog field are ignored, and catalog.Fields must be non-null.
            var fields = catalog.Fields.Where(x => fieldIds.Contains(x.Id.ReferenceId)).ToList();
            // When nothing matches, an empty list is returned and the field-definition mapper is
            // not called.
            return !fields.Any() ? new List<FieldDefinition>() : _fieldDefinitionMapper.Map(catalog, fields);
        }
    }
}
