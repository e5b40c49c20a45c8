/*
 * Settings that automation uses for an implement: boundary sequence, end-turn offset, turn radius,
 * track skipping and coverage choices.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// How automation drives an implement at boundaries and turns.
    /// </summary>
    public class ImplementAutomationSettings
    {
        public AutomationSettingsBoundarySequence BoundarySequence { get; set; }

        public VariableNumber EndTurnOffset { get; set; }

        public VariableNumber TurnRadius { get; set; }

        /// <summary>
        /// Nullable, so null means no count was given, which is distinct from zero.
        /// </summary>
        public int? NumberOfSkippedTracks { get; set; }

        /// <summary>
        /// Coverage and skip choices are typed values rather than enums.
        /// </summary>
        public DefinedTypeValue HeadLandCoverageSetting { get; set; }

        public DefinedTypeValue PassibleCoverageSetting { get; set; }

        public DefinedTypeValue SkipPattern { get; set; }
    }
}
