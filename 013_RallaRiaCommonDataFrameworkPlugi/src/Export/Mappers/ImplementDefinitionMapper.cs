/*
 * Maps a framework implement definition to the card model by composing three injected mappers, one
 * for each nested settings object. ImplementMapper and ImplementModelMapper both use it, and each
 * creates its own instance in its default constructor.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using ImplementDefinition = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.ImplementDefinition;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class ImplementDefinitionMapper : IImplementDefinitionMapper
    {
        private readonly IImplementAutomationSettingsMapper _implementAutomationSettingsMapper;
        private readonly IImplementSettingsMapper _implementSettingsMapper;
        private readonly ILookAheadTimesMapper _lookAheadTimesMapper;

        public ImplementDefinitionMapper()
            : this(new ImplementAutomationSettingsMapper(),
                new ImplementSettingsMapper(),
                new LookAheadTimesMapper())
        {
        }

        /// <summary>
        /// Each dependency handles one nested object, and the parameterless constructor above
        /// supplies the concrete ones.
        /// </summary>
        public ImplementDefinitionMapper(
            IImplementAutomationSettingsMapper implementAutomationSettingsMapper,
            IImplementSettingsMapper implementSettingsMapper,
            ILookAheadTimesMapper lookAheadTimesMapper)
        {
            _implementAutomationSettingsMapper = implementAutomationSettingsMapper;
            _implementSettingsMapper = implementSettingsMapper;
            _lookAheadTimesMapper = lookAheadTimesMapper;
        }

        /// <summary>
        /// A null definition returns null. Otherwise each nested object is passed to its own
        /// mapper, and ImplementAutomationSettingsMapper in turn maps a null nested value to null.
        /// </summary>
        public ImplementDefinition Map(CommonDataFramework.ObjectModel.Setup.ImplementDefinition implementDefinition)
        {
            if (implementDefinition == null)
            {
                return null;
            }
            // SwathSettings is produced by the look-ahead-times mapper, as wired in the
            // constructor.
            return new ImplementDefinition
            {
                ImplementAutomationSettings = _implementAutomationSettingsMapper.Map(implementDefinition.ImplementAutomationSettings),
                ImplementSettings = _implementSettingsMapper.Map(implementDefinition.ImplementSettings),
                SwathSettings = _lookAheadTimesMapper.Map(implementDefinition.SwathSettings)
            };
        }
    }
}
