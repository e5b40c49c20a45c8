/*
 * Builds one SessionContext from an ADAPT catalog, its documents and a single LoggedData record.
 * Map fills each property by looking up catalog entities by the reference ids that the LoggedData
 * carries and handing them to the injected per-entity mappers. It then runs two post-steps on the
 * finished object: one links the machine type to the implement types, and one derives the start
 * time and end delta from the time scopes. The parameterless constructor wires in a default mapper
 * for each dependency.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public class SessionContextMapper : ISessionContextMapper
    {
        private readonly IMachineMapper _machineMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IEquipmentModelMapper _equipmentModelMapper;
        private readonly IOperationContextMapper _operationContextMapper;
        private readonly IOperatorMapper _operatorMapper;

        /// <summary>
        /// Creates a new concrete mapper for each dependency. The other constructor lets callers
        /// supply their own; its parameters are matched to fields by name, not by position.
        /// </summary>
        public SessionContextMapper() : this(
            new ClientMapper(),
            new FarmMapper(),
            new FieldMapper(),
            new MachineMapper(),
            new ImplementMapper(),
            new EquipmentModelMapper(),
            new OperationContextMapper(),
            new OperatorMapper())
        { }

        public SessionContextMapper(
            IClientMapper clientMapper,
            IFarmMapper farmMapper,
            IFieldMapper fieldMapper,
            IMachineMapper machineMapper,
            IImplementMapper implementMapper,
            IEquipmentModelMapper equipmentModelMapper,
            IOperationContextMapper operationContextMapper,
            IOperatorMapper operatorMapper)
        {
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _machineMapper = machineMapper;
            _implementMapper = implementMapper;
            _equipmentModelMapper = equipmentModelMapper;
            _operationContextMapper = operationContextMapper;
            _operatorMapper = operatorMapper;
        }

        /// <summary>
        /// loggedData and catalog are dereferenced directly, so both must be non-null. Lookups
        /// whose catalog list or id is missing yield null properties instead of failing.
        /// </summary>
        public SessionContext Map(Catalog catalog, Documents documents, LoggedData loggedData)
        {
            var cdfSessionContext = new SessionContext
            {
                Id = loggedData.Id.FindRallaRiaId(),
                Client = FindAndMapClient(catalog, loggedData),
                CropYear = GetCropYear(loggedData),
                Farm = FindAndMapFarm(catalog, loggedData.FarmId),
                Field = FindAndMapField(catalog, loggedData.FieldId),
                EquipmentModel = _equipmentModelMapper.Map(catalog, documents, loggedData.EquipmentConfigurationGroup),
                EquipmentOperator = FindAndMapEquipmentOperator(catalog, loggedData.PersonRoleIds),
                Implements = FindAndMapImplements(catalog, loggedData.EquipmentConfigurationGroup),
                LastModified = loggedData.TimeScopes.GetLastModified(),
                Machine = FindAndMapMachine(catalog, loggedData.EquipmentConfigurationGroup),
                Name = loggedData.Description,
                OperationsContext = _operationContextMapper.Map(catalog, documents, loggedData)
            };

            // These run after the initializer because they read Machine and Implements from the
            // built context and set StartTime and EndTimeDelta, which the initializer leaves
            // unset.
            TieMachineTypeAndImplementTypes(cdfSessionContext);
            SetStartAndEndTimes(loggedData, cdfSessionContext);

            return cdfSessionContext;
        }

        /// <summary>
        /// Replaces the machine type's ImplementTypes with the type of each mapped implement, in
        /// implement order. It does nothing if the machine, its type or the implement list is null.
        /// </summary>
        private static void TieMachineTypeAndImplementTypes(SessionContext cdfSessionContext)
        {
            if(cdfSessionContext.Machine != null &&
               cdfSessionContext.Machine.MachineType != null &&
               cdfSessionContext.Implements != null)
            {
                cdfSessionContext.Machine.MachineType.ImplementTypes = cdfSessionContext.Implements.Select(x => x.ImplementType).ToList();
            }
        }

        /// <summary>
        /// StartTime defaults to today's local midnight converted to UTC. EndTimeDelta is the
        /// milliseconds from the earliest ActualStart stamp to the latest ActualEnd stamp. For
        /// example, a start at 08:00 and an end at 10:30 on the same day give 9,000,000.
        /// </summary>
        private void SetStartAndEndTimes(LoggedData loggedData, SessionContext cdfSessionContext)
        {
            var defaultStartTime = DateTime.Today.ToUniversalTime();
            long endTimeDelta = 0;

            if (loggedData.TimeScopes != null && loggedData.TimeScopes.Any())
            {
                var startTimes = loggedData.TimeScopes.Where(x => x.DateContext == DateContextEnum.ActualStart).Select(x => x.TimeStamp1).ToList();

                // Min over nullable DateTimes skips nulls and returns null only when every entry
                // is null, so all-null start stamps also fall back to today.
                var startTimeMinimum = startTimes.Any() && startTimes.Min() != null
                    ? startTimes.Min().GetValueOrDefault()
                    : DateTime.Today.ToUniversalTime();

                defaultStartTime = startTimeMinimum;

                var endTimes = loggedData.TimeScopes.Where(x => x.DateContext == DateContextEnum.ActualEnd).Select(x => x.TimeStamp1).ToList();

                // DoTimesExist has already checked that both Min and Max have values, so the casts
                // cannot throw here.
                endTimeDelta = DoTimesExist(startTimes, endTimes)
                    ? GetEndTimeDelta((DateTime)startTimes.Min(), (DateTime)endTimes.Max())
                    : 0;
            }

            cdfSessionContext.StartTime = defaultStartTime;
            cdfSessionContext.EndTimeDelta = endTimeDelta;
        }

        /// <summary>
        /// True only when both lists are non-empty and each holds at least one non-null timestamp.
        /// </summary>
        private static bool DoTimesExist(List<DateTime?> startTimes, List<DateTime?> endTimes)
        {
            return startTimes.Any() && endTimes.Any() && startTimes.Min().HasValue && endTimes.Max().HasValue;
        }

        /// <summary>
        /// Takes the first catalog person role whose id appears in personRoleIds and whose role
        /// code is the operator code. It then looks up that role's person. SingleOrDefault throws
        /// if two persons share the reference id, and a missing person is passed to the operator
        /// mapper as null.
        /// </summary>
        private Operator FindAndMapEquipmentOperator(Catalog catalog, List<int> personRoleIds)
        {
            if (catalog.PersonRoles == null || catalog.Persons == null || personRoleIds == null)
            {
                return null;
            }

            var personRole = catalog.PersonRoles.FirstOrDefault(x => personRoleIds.Contains(x.Id.ReferenceId) && x.Role.Value.Code == DefinedTypeEnumerationInstanceList.dtiPersonRoleOperator.ToModelEnumMember().Code);

            if (personRole == null)
            {
                return null;
            }

            var person = catalog.Persons.SingleOrDefault(x => x.Id.ReferenceId == personRole.PersonId);

            return _operatorMapper.Map(person);
        }

        /// <summary>
        /// Returns 0 when either end is DateTime.MinValue. The result is negative when the end
        /// precedes the start.
        /// </summary>
        private long GetEndTimeDelta(DateTime startDateTime, DateTime endDateTime)
        {
            if (startDateTime == DateTime.MinValue || endDateTime == DateTime.MinValue)
            {
                return 0;
            }

            return (long)(endDateTime - startDateTime).TotalMilliseconds;
        }

        /// <summary>
        /// A null configuration group gives a null implement list, not an empty one.
        /// </summary>
        private IEnumerable<Implement> FindAndMapImplements(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Equipment.EquipmentConfigurationGroup equipmentConfigurationGroup)
        {
            if(equipmentConfigurationGroup == null)
            {
                return null;
            }

            var implements = equipmentConfigurationGroup.EquipmentConfigurations.GetImplements(catalog);

            return _implementMapper.Map(catalog, implements);
        }

        /// <summary>
        /// Only the first machine found in the configurations is mapped; any others are ignored.
        /// </summary>
        private Machine FindAndMapMachine(Catalog catalog, AgGateway.ADAPT.ApplicationDataModel.Equipment.EquipmentConfigurationGroup equipmentConfigurationGroup)
        {
            if (equipmentConfigurationGroup == null)
            {
                return null;
            }

            var machine = equipmentConfigurationGroup.EquipmentConfigurations.GetMachines(catalog).FirstOrDefault();

            return _machineMapper.Map(catalog, machine);
        }

        /// <summary>
        /// Returns 1900 when there are no time scopes or no usable dates.
        /// </summary>
        private static long GetCropYear(LoggedData loggedData)
        {
            if (loggedData.TimeScopes == null)
            {
                return 1900;
            }

            // SingleOrDefault throws if more than one CropSeason scope is present.
            var timescopeWithCropYear = loggedData.TimeScopes.SingleOrDefault(x => x.DateContext == DateContextEnum.CropSeason);
            if (timescopeWithCropYear != null)
            {
                return timescopeWithCropYear.TimeStamp1.GetValueOrDefault().Year;
            }

            var timestamps1 = loggedData.TimeScopes.Where(x => x.TimeStamp1.HasValue)
                .Select(x => x.TimeStamp1.Value.Date);

            var timestamps2 = loggedData.TimeScopes.Where(x => x.TimeStamp2.HasValue)
                .Select(x => x.TimeStamp2.Value.Date);

            // Despite its name, min holds the latest date across both stamp sets, because of the
            // descending order. For example, dates 2021-04-02 and 2022-09-10 give 2022. With no
            // stamps, FirstOrDefault yields default(DateTime), whose year is 1, and that maps to
            // 1900 below.
            var min = timestamps1.Union(timestamps2).Distinct().OrderByDescending(x => x).FirstOrDefault().Year;

            return min == DateTime.MinValue.Year ? 1900 : min;
        }

        /// <summary>
        /// Matches the grower by loggedData.GrowerId. A grower that isn't found reaches the client
        /// mapper as null, and duplicate ids make SingleOrDefault throw.
        /// </summary>
        private Client FindAndMapClient(Catalog catalog, LoggedData loggedData)
        {
            if (catalog.Growers == null)
            {
                return null;
            }

            var client = catalog.Growers.SingleOrDefault(x => x.Id.ReferenceId == loggedData.GrowerId);

            return _clientMapper.Map(client);
        }

        /// <summary>
        /// Returns null when the farm list or farmId is missing. Otherwise the matching farm, or
        /// null, goes to the farm mapper.
        /// </summary>
        private Farm FindAndMapFarm(Catalog catalog, int? farmId)
        {
            if (catalog.Farms == null || !farmId.HasValue)
            {
                return null;
            }

            var farm = catalog.Farms.SingleOrDefault(x => x.Id.ReferenceId == farmId);

            return _farmMapper.Map(catalog, farm);
        }

        /// <summary>
        /// Same lookup rules as the farm lookup, applied to fields and fieldId.
        /// </summary>
        private Field FindAndMapField(Catalog catalog, int? fieldId)
        {
            if (catalog.Fields == null || !fieldId.HasValue)
            {
                return null;
            }

            var field = catalog.Fields.SingleOrDefault(x => x.Id.ReferenceId == fieldId);

            return _fieldMapper.Map(catalog, field);
        }
    }
}
