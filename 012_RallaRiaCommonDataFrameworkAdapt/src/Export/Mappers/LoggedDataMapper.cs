/*
 * Turns framework documentation sessions into ADAPT LoggedData in two passes over the same
 * sessions. The first pass runs eagerly. It maps each session's farm, field, client, notes,
 * operator, machine, implements and operation setup into the shared catalog and discards the
 * results. The second pass is a deferred iterator that builds one LoggedData per session. It calls
 * the same helpers again for reference ids, and adds equipment configuration, time scopes,
 * operation data and work items. All LoggedData from one documentation share a counter that
 * disposes that documentation once each has released its spatial data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using RallaRia.CommonDataFramework.ObjectModel.Log;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class LoggedDataMapper : ILoggedDataMapper
    {
        private readonly IUniqueIdMapper _uniqueIdMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IGrowerMapper _growerMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly INoteMapper _noteMapper;
        private readonly IPersonRoleMapper _personRoleMapper;
        private readonly ITimeScopeMapper _timeScopeMapper;
        private readonly IOperationDataMapper _operationDataMapper;
        private readonly IEquipmentConfigurationGroupMapper _equipmentConfigurationGroupMapper;
        private readonly IWorkItemMapper _workItemMapper;
        private readonly IWorkOrderMapper _workOrderMapper;
        private readonly IMachineMapper _machineMapper;

        /// <summary>
        /// Creates its own concrete mappers, so these are separate instances from the mappers the
        /// Exporter builds for itself.
        /// </summary>
        public LoggedDataMapper()
            : this(
                new UniqueIdMapper(),
                new FieldMapper(),
                new GrowerMapper(),
                new FarmMapper(),
                new ImplementMapper(),
                new NoteMapper(),
                new PersonRoleMapper(),
                new TimeScopeMapper(),
                new OperationDataMapper(),
                new EquipmentConfigurationGroupMapper(),
                new WorkItemMapper(),
                new WorkOrderMapper(),
                new MachineMapper())
        {
        }

        public LoggedDataMapper(
            IUniqueIdMapper uniqueIdMapper,
            IFieldMapper fieldMapper,
            IGrowerMapper growerMapper,
            IFarmMapper farmMapper,
            IImplementMapper implementMapper,
            INoteMapper noteMapper,
            IPersonRoleMapper personRoleMapper,
            ITimeScopeMapper timeScopeMapper,
            IOperationDataMapper operationDataMapper,
            IEquipmentConfigurationGroupMapper equipmentConfigurationGroupMapper,
            IWorkItemMapper workItemMapper,
            IWorkOrderMapper workOrderMapper,
            IMachineMapper machineMapper)
        {
            _uniqueIdMapper = uniqueIdMapper;
            _fieldMapper = fieldMapper;
            _growerMapper = growerMapper;
            _farmMapper = farmMapper;
            _implementMapper = implementMapper;
            _noteMapper = noteMapper;
            _personRoleMapper = personRoleMapper;
            _timeScopeMapper = timeScopeMapper;
            _operationDataMapper = operationDataMapper;
            _equipmentConfigurationGroupMapper = equipmentConfigurationGroupMapper;
            _workItemMapper = workItemMapper;
            _workOrderMapper = workOrderMapper;
            _machineMapper = machineMapper;
        }

        /// <summary>
        /// Null documentation yields an empty list. The input is copied to a list because it is
        /// walked twice: once by the setup pass and once by SelectMany. The setup pass finishes
        /// before this method returns. The returned sequence is lazy, though, so logged data is
        /// built, and the catalog and documents change further, only while the caller enumerates
        /// it, and again on each new enumeration.
        /// </summary>
        public IEnumerable<LoggedData> Map(
            IEnumerable<IDocumentation> documentations,
            Catalog catalog,
            Documents documents)
        {
            if (documentations == null)
            {
                return new List<LoggedData>();
            }

            var listDocumentations = documentations.ToList();
            PopulateSetupDataOnCatalog(listDocumentations, catalog);

            return listDocumentations.SelectMany(x => Map(x, catalog, documents));
        }

        /// <summary>
        /// Adds the setup objects of all documentation sessions to the catalog
        /// </summary>
        private void PopulateSetupDataOnCatalog(IEnumerable<IDocumentation> documentations, Catalog catalog)
        {
            foreach (var documentation in documentations)
            {
                foreach (var sessionContext in documentation.GetSessions())
                {
                    PopulateSetupDataForSession(catalog, sessionContext);
                }
            }
        }

        /// <summary>
        /// Populates the given catalog with setup data from a session
        /// </summary>
        /// <param name="catalog">The catalog</param>
        /// <param name="sessionContext">The session to pull data from</param>
        private void PopulateSetupDataForSession(Catalog catalog, SessionContext sessionContext)
        {
            // The returned ids are discarded here; these calls exist only to add the session's
            // objects to the catalog before any logged data is built.
            GetFarmId(sessionContext.Farm, catalog);
            GetFieldId(sessionContext.Field, catalog);
            GetGrowerId(sessionContext, catalog);
            GetNotes(sessionContext, catalog);
            GetPersonRoleIds(sessionContext, catalog);
            _machineMapper.Map(sessionContext.Machine, catalog, Context.Documentation);
            _implementMapper.Map(sessionContext.Implements, catalog, Context.Documentation);
            _operationDataMapper.MapSetupDataToCatalog(catalog, sessionContext);
        }

        /// <summary>
        /// One Refs object is created per documentation, with refs set to the session count. It is
        /// shared by every LoggedData yielded here, so disposal of the documentation waits until
        /// all of them have released their spatial data.
        /// </summary>
        private IEnumerable<LoggedData> Map(IDocumentation documentation, Catalog catalog, Documents documents)
        {
            var sessions = documentation.GetSessions().ToList();
            var documentationReferences = new Refs
            {
                refs = sessions.Count
            };

            foreach (var sessionContext in sessions)
            {
                // Farm, field, grower, notes and person roles go through the same helpers as the
                // setup pass. For a farm, FarmMapper returns the catalog entry added in that pass
                // rather than a new one.
                var loggedData = new DisposableLoggedData
                {
                    Documentation = documentation,
                    Description = sessionContext.Name,
                    EquipmentConfigurationGroup = MapEquipmentConfigurationGroup(catalog, sessionContext),
                    FarmId = GetFarmId(sessionContext.Farm, catalog),
                    FieldId = GetFieldId(sessionContext.Field, catalog),
                    GrowerId = GetGrowerId(sessionContext, catalog),
                    Notes = GetNotes(sessionContext, catalog),
                    PersonRoleIds = GetPersonRoleIds(sessionContext, catalog),
                    TimeScopes = MapTimeScopes(sessionContext, catalog),
                    Refs = documentationReferences
                };
                // Attaches the release callback. With 3 sessions, refs starts at 3, and the third
                // call to ReleaseSpatialData brings it to 0 and disposes the documentation.
                SetReleaseSpatialValue(loggedData);

                // Operation data receives the reference id this LoggedData already carries and the
                // session start time.
                loggedData.OperationData = FindAndMapOperationData(catalog, documents, sessionContext,
                    loggedData.Id.ReferenceId, sessionContext.StartTime);
                // Work items depend only on the documentation's task, so the task is mapped again
                // for every session of the same documentation.
                loggedData.WorkItemIds = GetWorkItems(documentation, catalog, documents);
                loggedData.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(sessionContext.Id));
                yield return loggedData;
            }
        }

        /// <summary>
        /// A documentation without a task gives an empty list. Otherwise the task becomes a work
        /// order under Context.Documentation, and that work order is passed to the work item
        /// mapper. The work item's reference id is returned as a one-element list, or an empty list
        /// when no work item results.
        /// </summary>
        private List<int> GetWorkItems(IDocumentation documentation, Catalog catalog, Documents documents)
        {
            if (documentation.Task == null)
            {
                return new List<int>();
            }

            var wo = _workOrderMapper.Map(documentation.Task, catalog, documents, Context.Documentation);
            var wi = _workItemMapper.Map(documentation.Task, wo, catalog, documents, Context.Documentation);
            return wi == null ? new List<int>() : new List<int> { wi.Id.ReferenceId };
        }

        /// <summary>
        /// The callback captures loggedData and decrements the Refs object it shares with the other
        /// sessions of its documentation. The documentation is disposed when the count falls below
        /// 1.
        /// </summary>
        private static void SetReleaseSpatialValue(DisposableLoggedData loggedData)
        {
            loggedData.ReleaseSpatialData = () =>
            {
                loggedData.Refs.refs--;
                if (loggedData.Refs.refs < 1)
                {
                    loggedData.Documentation?.Dispose();
                }
            };
        }

        /// <summary>
        /// Returns null when the session has no equipment model or that model has no frames.
        /// Otherwise the frames and the session id go to the group mapper.
        /// </summary>
        private EquipmentConfigurationGroup MapEquipmentConfigurationGroup(Catalog catalog, SessionContext sessionContext)
        {
            if (sessionContext.EquipmentModel?.Frames == null)
            {
                return null;
            }
            return _equipmentConfigurationGroupMapper.Map(sessionContext.EquipmentModel.Frames.ToList(), sessionContext.Id, catalog);
        }

        private int? GetFarmId(ObjectModel.Setup.Farm farm, Catalog catalog)
        {
            var mappedFarm = _farmMapper.Map(farm, catalog);
            return mappedFarm?.Id.ReferenceId;
        }

        private int? GetFieldId(ObjectModel.Setup.Field cdfField, Catalog catalog)
        {
            var field = _fieldMapper.Map(cdfField, catalog);
            return field?.Id.ReferenceId;
        }

        private int? GetGrowerId(SessionContext sessionContext, Catalog catalog)
        {
            var grower = _growerMapper.Map(sessionContext.Client, catalog);
            return grower?.Id.ReferenceId;
        }

        /// <summary>
        /// Returns null when the session has no job, so in that case the setup pass adds no notes.
        /// </summary>
        private List<Note> GetNotes(SessionContext sessionContext, Catalog catalog)
        {
            if (sessionContext.Job == null)
            {
                return null;
            }

            return _noteMapper.Map(sessionContext.Job.JobNotes, catalog);
        }

        /// <summary>
        /// Maps the operator to a person role, then collects the reference ids of catalog person
        /// roles with that same reference id. With one matching role in the catalog the result has
        /// one element. No role gives an empty list.
        /// </summary>
        private List<int> GetPersonRoleIds(SessionContext sessionContext, Catalog catalog)
        {
            var personRole = _personRoleMapper.Map(sessionContext.EquipmentOperator, catalog);
            if (personRole == null)
            {
                return new List<int>();
            }
            return catalog.PersonRoles.Where(x => x.Id.ReferenceId == personRole.Id.ReferenceId)
                .Select(x => x.Id.ReferenceId)
                .ToList();
        }

        /// <summary>
        /// Returns four time scopes in fixed order: crop season, actual start, actual end and
        /// modification. Each is kept exactly as the time scope mapper returns it.
        /// </summary>
        private List<TimeScope> MapTimeScopes(SessionContext sessionContext, Catalog catalog)
        {
            // CropYear is cast to int. A value of 0 falls back to DateTime.MinValue.Year, which is
            // 1, so the crop season scope becomes 1 January of year 1. A crop year of 2021 gives 1
            // January 2021.
            var cropYear = (int)sessionContext.CropYear;
            if (cropYear == 0)
            {
                cropYear = DateTime.MinValue.Year;
            }

            var cropYearDateTime = new DateTime(cropYear, 1, 1);
            var cropYearScope = _timeScopeMapper.Map(cropYearDateTime, catalog, AgGateway.ADAPT.ApplicationDataModel.Common.DateContextEnum.CropSeason);
            var startScope = _timeScopeMapper.Map(sessionContext.StartTime, catalog, AgGateway.ADAPT.ApplicationDataModel.Common.DateContextEnum.ActualStart);

            // EndTimeDelta counts milliseconds after the start. A start of 08:00:00 with a delta
            // of 90000 ends at 08:01:30.
            var endTime = sessionContext.StartTime.AddMilliseconds(sessionContext.EndTimeDelta);
            var endScope = _timeScopeMapper.Map(endTime, catalog, AgGateway.ADAPT.ApplicationDataModel.Common.DateContextEnum.ActualEnd);
            var modifiedScope = _timeScopeMapper.Map(sessionContext.LastModified, catalog, AgGateway.ADAPT.ApplicationDataModel.Common.DateContextEnum.Modification);

            return new List<TimeScope>
            {
                cropYearScope,
                startScope,
                endScope,
                modifiedScope,
            };
        }

        /// <summary>
        /// Returns null when the session has no operations context. Otherwise the operation data
        /// mapper builds the sequence, which becomes LoggedData.OperationData as returned.
        /// </summary>
        private IEnumerable<OperationData> FindAndMapOperationData(Catalog catalog, Documents documents, SessionContext sessionContext,
            int loggedDataReferenceId, DateTime startTime)
        {
            if (sessionContext?.OperationsContext == null)
            {
                return null;
            }

            return _operationDataMapper.Map(catalog, documents, sessionContext, loggedDataReferenceId, startTime);
        }
    }
}
