/*
 * Converts object-model machine models into CardModel machine models, either singly or as a
 * sequence. IUniqueEntityMapper creates each model with its identity fields. The model id is then
 * copied, the machine type and machine definition are converted by injected mappers, and each
 * function-type choice is converted through DefinedTypeValueConverter.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class MachineModelMapper : IMachineModelMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IMachineTypeMapper _machineTypeMapper;
        private readonly IMachineDefinitionMapper _machineDefinitionMapper;

        /// <summary>
        /// Default construction gives this mapper its own new UniqueEntityMapper, MachineTypeMapper
        /// and MachineDefinitionMapper.
        /// </summary>
        public MachineModelMapper()
            : this(new UniqueEntityMapper(), new MachineTypeMapper(), new MachineDefinitionMapper())
        {
        }

        public MachineModelMapper(IUniqueEntityMapper uniqueEntityMapper, IMachineTypeMapper machineTypeMapper, IMachineDefinitionMapper machineDefinitionMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _machineTypeMapper = machineTypeMapper;
            _machineDefinitionMapper = machineDefinitionMapper;
        }

        /// <summary>
        /// A null sequence yields an empty list, and null elements become null entries. The result
        /// is a materialized List even though the signature returns IEnumerable.
        /// </summary>
        public IEnumerable<CardModel.Models.MachineModel> Map(IEnumerable<global::RallaRia.CommonDataFramework.ObjectModel.Setup.MachineModel> machineModels)
        {
            if (machineModels == null)
            {
                return new List<CardModel.Models.MachineModel>();
            }

            return machineModels.Select(Map).ToList();
        }

        public CardModel.Models.MachineModel Map(global::RallaRia.CommonDataFramework.ObjectModel.Setup.MachineModel cdfMachineModel)
        {
            if (cdfMachineModel == null)
            {
                return null;
            }

            // Identity fields are filled in on creation, and the model-specific properties are
            // then assigned to the object this call returns.
            var mappedMachineModel = _uniqueEntityMapper.Map<global::RallaRia.CommonDataFramework.ObjectModel.Setup.MachineModel, CardModel.Models.MachineModel>(cdfMachineModel);

            mappedMachineModel.ModelId = cdfMachineModel.ModelId;
            mappedMachineModel.MachineType = _machineTypeMapper.Map(cdfMachineModel.MachineType);
            mappedMachineModel.FunctionTypeChoices = MapFunctionTypeChoices(cdfMachineModel.FunctionTypeChoices);
            mappedMachineModel.MachineDefinition = _machineDefinitionMapper.Map(cdfMachineModel.MachineDefinition);

            return mappedMachineModel;
        }

        /// <summary>
        /// A null set of choices gives an empty list, so FunctionTypeChoices is never null on the
        /// target. Each choice is converted independently, and Select followed by ToList keeps the
        /// source order.
        /// </summary>
        private static List<DefinedValueRepresentation> MapFunctionTypeChoices(IEnumerable<global::RallaRia.Representation.RepresentationSystem.DefinedTypeValue> functionTypeChoices)
        {
            return functionTypeChoices == null ? new List<DefinedValueRepresentation>() : functionTypeChoices.Select(DefinedTypeValueConverter.Convert).ToList();
        }
    }
}
