/*
 * Converts setup-model machine types, with their nested implement types, into card-model machine
 * types. The collection Map runs the single-item Map over each element. The single-item Map hands
 * any implement types to the injected implement type mapper, then copies the scalar fields.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class MachineTypeMapper : IMachineTypeMapper
    {
        private readonly IImplementTypeMapper _implementTypeMapper;

        public MachineTypeMapper()
            : this(new ImplementTypeMapper())
        {
        }

        public MachineTypeMapper(IImplementTypeMapper implementTypeMapper)
        {
            _implementTypeMapper = implementTypeMapper;
        }

        public IEnumerable<CardModel.Models.MachineType> Map(IEnumerable<RallaRia.CommonDataFramework.ObjectModel.Setup.MachineType> machineTypes)
        {
            // A null sequence becomes an empty one. Otherwise ToList evaluates every element at
            // once, and null elements come back as null entries in the same positions.
            return machineTypes == null ? Enumerable.Empty<MachineType>() : machineTypes.Select(Map).ToList();
        }

        public CardModel.Models.MachineType Map(RallaRia.CommonDataFramework.ObjectModel.Setup.MachineType machineType)
        {
            // Starts as an empty sequence so that ImplementTypes ends up as an empty list rather
            // than null when the source has no implement types.
            IEnumerable<ImplementType> implementTypes = Enumerable.Empty<ImplementType>();

            if (machineType == null)
            {
                return null;
            }

            if (machineType.ImplementTypes != null)
            {
                implementTypes = _implementTypeMapper.Map(machineType.ImplementTypes);
            }

            return new MachineType
                       {
                           Id = machineType.Id, 
                           Name = machineType.Name,
                           Active = machineType.Active,
                           LastModified = machineType.LastModified,
                           SourceNode = machineType.SourceNode,
                           ReferenceId = machineType.ReferenceId,
                           ImplementTypes = implementTypes.ToList()
                       };
        }
    }
}
