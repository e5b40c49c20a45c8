/*
 * Maps one framework implement automation settings object to its card-model form. The boundary
 * sequence goes to an injected mapper, and numeric and enumerated values are converted with the
 * static converters. ImplementDefinitionMapper's default constructor creates an instance of this
 * class.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;
using ImplementAutomationSettings = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ImplementAutomationSettings;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ImplementAutomationSettingsMapper : IImplementAutomationSettingsMapper
    {
        private readonly IAutomationSettingsBoundarySequenceMapper _automationSettingsBoundarySequenceMapper;

        /// <summary>
        /// The default constructor supplies AutomationSettingsBoundarySequenceMapper, and the
        /// second constructor accepts any implementation of the interface.
        /// </summary>
        public ImplementAutomationSettingsMapper() : this(new AutomationSettingsBoundarySequenceMapper())
        {
        }

        public ImplementAutomationSettingsMapper(IAutomationSettingsBoundarySequenceMapper automationSettingsBoundarySequenceMapper)
        {
            _automationSettingsBoundarySequenceMapper = automationSettingsBoundarySequenceMapper;
        }

        /// <summary>
        /// A null input maps to null, so an implement definition without automation settings
        /// exports without them rather than with an empty object.
        /// </summary>
        public ImplementAutomationSettings Map(CommonDataFramework.ObjectModel.Setup.ImplementAutomationSettings implementAutomationSettings)
        {
            if (implementAutomationSettings == null)
            {
                return null;
            }
            // EndTurnOffset and TurnRadius go through VariableNumberConverter. The three coverage
            // and skip settings go through DefinedTypeValueConverter. NumberOfSkippedTracks is
            // copied unchanged.
            return new ImplementAutomationSettings
            {
                BoundarySequence = _automationSettingsBoundarySequenceMapper.Map(implementAutomationSettings.BoundarySequence),
                EndTurnOffset = VariableNumberConverter.Convert(implementAutomationSettings.EndTurnOffset),
                TurnRadius = VariableNumberConverter.Convert(implementAutomationSettings.TurnRadius),
                HeadLandCoverageSetting = DefinedTypeValueConverter.Convert(implementAutomationSettings.HeadLandCoverageSetting),
                NumberOfSkippedTracks = implementAutomationSettings.NumberOfSkippedTracks,
                PassibleCoverageSetting = DefinedTypeValueConverter.Convert(implementAutomationSettings.PassibleCoverageSetting),
                SkipPattern = DefinedTypeValueConverter.Convert(implementAutomationSettings.SkipPattern)
            };
        }
    }
}
