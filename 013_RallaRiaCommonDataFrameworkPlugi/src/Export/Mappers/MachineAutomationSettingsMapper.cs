/*
 * Converts object-model machine automation settings into the CardModel form, returning null for
 * null input.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class MachineAutomationSettingsMapper : IMachineAutomationSettingsMapper
    {
        public MachineAutomationSettings Map(global::RallaRia.CommonDataFramework.ObjectModel.Setup.MachineAutomationSettings machineAutomationSettings)
        {
            if (machineAutomationSettings == null)
            {
                return null;
            }

            // TurnRadius is converted through VariableNumberConverter, while TurnSensitivity is
            // copied by direct assignment.
            return new MachineAutomationSettings
            {
                TurnRadius = VariableNumberConverter.Convert(machineAutomationSettings.TurnRadius),
                TurnSensitivity = machineAutomationSettings.TurnSensitivity,
            };
        }
    }
}
