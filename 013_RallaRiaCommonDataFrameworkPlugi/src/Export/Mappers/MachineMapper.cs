/*
 * Converts object-model machines into CardModel machines. IUniqueEntityMapper creates each target
 * with its identity fields. Injected mappers then convert the machine's definition, model and
 * type, and the ISO name and serial number are copied. The collection overload applies the
 * single-machine conversion to each element in turn.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class MachineMapper : IMachineMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IMachineDefinitionMapper _machineDefinitionMapper;
        private readonly IMachineModelMapper _machineModelMapper;
        private readonly IMachineTypeMapper _machineTypeMapper;

        /// <summary>
        /// The default chain builds a MachineDefinitionMapper and a MachineTypeMapper here and
        /// builds them again inside the new MachineModelMapper, so these instances are not shared.
        /// </summary>
        public MachineMapper()
            : this(new UniqueEntityMapper(), new MachineDefinitionMapper(), new MachineModelMapper(), new MachineTypeMapper())
        {
        }

        public MachineMapper(IUniqueEntityMapper uniqueEntityMapper, IMachineDefinitionMapper machineDefinitionMapper, IMachineModelMapper machineModelMapper, IMachineTypeMapper machineTypeMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _machineDefinitionMapper = machineDefinitionMapper;
            _machineModelMapper = machineModelMapper;
            _machineTypeMapper = machineTypeMapper;
        }

        public CardModel.Models.Machine Map(global::RallaRia.CommonDataFramework.ObjectModel.Setup.Machine machine)
        {
            if (machine == null)
            {
                return null;
            }
            // The target object comes from the unique-entity mapper, so the assignments below must
            // follow this call.
            var mappedMachine = _uniqueEntityMapper.Map<global::RallaRia.CommonDataFramework.ObjectModel.Setup.Machine, CardModel.Models.Machine>(machine);

            mappedMachine.MachineDefinition = _machineDefinitionMapper.Map(machine.MachineDefinition);
            mappedMachine.MachineModel = _machineModelMapper.Map(machine.MachineModel);
            mappedMachine.MachineType = _machineTypeMapper.Map(machine.MachineType);
            mappedMachine.ISOName = machine.ISOName;
            mappedMachine.SerialNumber = machine.SerialNumber;

            return mappedMachine;
        }

        /// <summary>
        /// A null sequence is not turned into an empty list here, because Select throws
        /// ArgumentNullException for it. Null elements map to null entries, and ToList runs the
        /// conversion immediately.
        /// </summary>
        public IEnumerable<CardModel.Models.Machine> Map(IEnumerable<global::RallaRia.CommonDataFramework.ObjectModel.Setup.Machine> cdfMachines)
        {
            return cdfMachines.Select(cdfMachine => Map(cdfMachine)).ToList();
        }
    }
}
