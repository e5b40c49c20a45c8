/*
 * Converts a setup-model automation settings boundary sequence into its card-model form. Its
 * Headland and Passable parts are each handed to the injected boundary sequence mapper.
 */
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using AsbsODM = RallaRia.CommonDataFramework.ObjectModel.Setup.AutomationSettingsBoundarySequence;
using PM = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class AutomationSettingsBoundarySequenceMapper : IAutomationSettingsBoundarySequenceMapper
    {
        private readonly IBoundarySequenceMapper _boundarySequenceMapper;
        public AutomationSettingsBoundarySequenceMapper() : this(new BoundarySequenceMapper())
        {
        }

        public AutomationSettingsBoundarySequenceMapper(IBoundarySequenceMapper boundarySequenceMapper)
        {
            _boundarySequenceMapper = boundarySequenceMapper;
        }

        public AutomationSettingsBoundarySequence Map(AsbsODM automationSettingsBoundarySequence)
        {
            // A null input returns null rather than an empty object, so callers must allow a null
            // result.
            if (automationSettingsBoundarySequence == null)
                return null;
            // Both parts use the same boundary sequence mapper, so a null Headland or Passable is
            // passed straight to that mapper.
            return new AutomationSettingsBoundarySequence
            {
                Headland = _boundarySequenceMapper.Map(automationSettingsBoundarySequence.Headland),
                Passable = _boundarySequenceMapper.Map(automationSettingsBoundarySequence.Passable),
            };
        }
    }
}
