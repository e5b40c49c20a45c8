/*
 * Converts object-model machine settings into CardModel settings. The hitch type goes through
 * DefinedTypeValueConverter and offsets are delegated to an injected IMachineOffsetMapper. Null
 * settings give null.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using MachineSettings = RallaRia.CommonDataFramework.ObjectModel.Setup.MachineSettings;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class MachineSettingMapper : IMachineSettingMapper
    {
        private readonly IMachineOffsetMapper _machineOffsetMapper;

        /// <summary>
        /// The parameterless constructor passes a new MachineOffsetMapper to the injecting
        /// constructor.
        /// </summary>
        public MachineSettingMapper() : this(new MachineOffsetMapper())
        {
        }

        public MachineSettingMapper(IMachineOffsetMapper machineOffsetMapper)
        {
            _machineOffsetMapper = machineOffsetMapper;
        }

        public CardModel.Models.MachineSettings Map(MachineSettings machineSettings)
        {
            if (machineSettings == null)
            {
                return null;
            }

            return new CardModel.Models.MachineSettings
            {
                HitchType = DefinedTypeValueConverter.Convert(machineSettings.HitchType),
                Offsets = _machineOffsetMapper.Map(machineSettings.Offsets)
            };
        }
    }
}
