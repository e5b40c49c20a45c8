/*
 * Converts an object-model machine definition into its CardModel form by handing its two parts to
 * injected mappers. Machine settings go to IMachineSettingMapper and automation settings go to
 * IMachineAutomationSettingsMapper. A null definition yields null, and null parts are passed on to
 * those mappers unchanged.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using machineDefinition = RallaRia.CommonDataFramework.ObjectModel.Setup.MachineDefinition;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class MachineDefinitionMapper : IMachineDefinitionMapper
    {
        private readonly IMachineSettingMapper _machineSettingMapper;
        private readonly IMachineAutomationSettingsMapper _machineAutomationSettingsMapper;

        /// <summary>
        /// Default construction creates a MachineSettingMapper, which builds its own
        /// MachineOffsetMapper, and a MachineAutomationSettingsMapper.
        /// </summary>
        public MachineDefinitionMapper()
            : this(new MachineSettingMapper(), new MachineAutomationSettingsMapper())
        {
        }

        public MachineDefinitionMapper(IMachineSettingMapper machineSettingMapper, IMachineAutomationSettingsMapper machineAutomationSettingsMapper)
        {
            _machineSettingMapper = machineSettingMapper;
            _machineAutomationSettingsMapper = machineAutomationSettingsMapper;
        }

        public CardModel.Models.MachineDefinition Map(machineDefinition machineDefinition)
        {
            if (machineDefinition == null)
            {
                return null;
            }

            return new CardModel.Models.MachineDefinition
            {
                MachineSettings = _machineSettingMapper.Map(machineDefinition.MachineSettings),
                MachineAutomationSettings = _machineAutomationSettingsMapper.Map(machineDefinition.MachineAutomationSettings)
            };
        }
    }
}
