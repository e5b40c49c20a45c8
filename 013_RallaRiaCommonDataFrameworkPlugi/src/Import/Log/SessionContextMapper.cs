/*
 * Converts a protobuf session context into the framework's SessionContext by handing each part to
 * one of six mappers: client, farm, field, equipment model, machine and operations context. The
 * farm and field mappers also receive the enclosing client, and the field mapper the farm too, so
 * parent details reach the child objects. The equipment model is mapped inside the object
 * initializer. Its frames' working functions are then passed to the operations context mapper, so
 * that mapping must run after the session object exists. The parameterless constructor wires
 * default implementations, and the other constructor accepts substitutes.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using ProductAllocation = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductAllocation;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log.Extensions;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    public class SessionContextMapper
        :ISessionContextMapper
    {
        private readonly IClientMapper _clientMapper;
        private readonly IFarmMapper _farmMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly IEquipmentModelMapper _equipmentModelMapper;
        private readonly IOperationsContextMapper _operationsContextMapper;
        private readonly IMachineMapper _machineMapper;

        /// <summary>
        /// Chains to the injecting constructor with a fresh instance of each default mapper, so
        /// every SessionContextMapper built this way owns its own set.
        /// </summary>
        public SessionContextMapper()
            :this(new ClientMapper(),
                  new FarmMapper(),
                  new FieldMapper(),
                  new EquipmentModelMapper(),
                  new OperationsContextMapper(),
                  new MachineMapper())
        {
        }

        public SessionContextMapper(IClientMapper clientMapper,
            IFarmMapper farmMapper,
            IFieldMapper fieldMapper,
            IEquipmentModelMapper equipmentModelMapper,
            IOperationsContextMapper operationsContextMapper,
            IMachineMapper machineMapper)
        {
            _clientMapper = clientMapper;
            _farmMapper = farmMapper;
            _fieldMapper = fieldMapper;
            _equipmentModelMapper = equipmentModelMapper;
            _operationsContextMapper = operationsContextMapper;
            _machineMapper = machineMapper;
        }

        public SessionContext Map(ProtoSessionContext sessionContext, IStreamFactory streamFactory, ObjectModel.ImportSettings importSettings)
        {
            // A missing operations context gives the equipment model mapper an empty allocation
            // list instead of null.
            var productAllocations = sessionContext.operations_context != null ? sessionContext.operations_context.prod_alloc : new List<ProductAllocation>();

            // A null or blank session GUID maps to Guid.Empty. Any other text must be a valid
            // GUID, or Guid.Parse throws a FormatException.
            var sessionId = !string.IsNullOrWhiteSpace(sessionContext.session_guid) ? System.Guid.Parse(sessionContext.session_guid) : System.Guid.Empty;

            var session = new SessionContext
            {
                Id = sessionId,
                Client = _clientMapper.Map(sessionContext.client),
                Version = sessionContext.proto_major_version,
                StartTime = UnixTimeConverter.Convert(sessionContext.start_time),
                SourceType = sessionContext.source_type.ToCdf(),
                SourceSerialNumber = sessionContext.source_serial_number,
                EndTimeDelta = sessionContext.end_time_delta ?? 0,
                Farm = _farmMapper.Map(sessionContext.farm, sessionContext.client),
                Field = _fieldMapper.Map(sessionContext.field, sessionContext.farm, sessionContext.client),
                CropYear = GetCropYear(sessionContext),
                EquipmentModel = _equipmentModelMapper.Map(sessionContext.equipment_model, streamFactory, sessionContext.reference_data_context,
                                                           productAllocations, sessionId),
                Machine = sessionContext.equipment_model != null ? _machineMapper.Map(sessionContext.equipment_model.frames) : null,
            };

            // This step sits outside the initializer because the working functions are read from
            // the EquipmentModel already mapped onto session.
            var workingFunctions = GetWorkingFunctions(session);
            session.OperationsContext = _operationsContextMapper.Map(sessionContext.operations_context, sessionContext.reference_data_context,
                                                                     workingFunctions, importSettings);

            return session;
        }

        /// <summary>
        /// Flattens the working functions of every frame into one list. A missing session,
        /// equipment model or frame collection yields a new empty list, so the operations context
        /// mapper gets a list in every case.
        /// </summary>
        private List<WorkingFunction> GetWorkingFunctions(SessionContext sessionContext)
        {
            if (sessionContext?.EquipmentModel?.Frames == null)
            {
                return new List<WorkingFunction>();
            }

            return sessionContext.EquipmentModel.Frames.SelectMany(x => x.WorkingFunctions).ToList();
        }

        /// <summary>
        /// Picks the crop year in order: the explicit crop_year, then the calendar year of the
        /// converted start time, otherwise 0. For example, with no crop_year and a start time that
        /// converts to a date in 2021, the result is 2021.
        /// </summary>
        private long GetCropYear(ProtoSessionContext sessionContext)
        {
            if (sessionContext.crop_year.HasValue)
            {
                return sessionContext.crop_year.Value;
            }

            if (sessionContext.start_time.HasValue)
            {
                return UnixTimeConverter.Convert(sessionContext.start_time).Year;
            }

            return 0;
        }
    }
}
