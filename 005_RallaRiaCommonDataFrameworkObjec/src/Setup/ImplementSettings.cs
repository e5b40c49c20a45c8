/*
 * Working dimensions of an implement: hitch, widths, in-ground turn radius, offsets and track
 * spacing.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// The working dimensions of an implement.
    /// </summary>
    public class ImplementSettings
    {
        public DefinedTypeValue HitchType { get; set; }

        /// <summary>
        /// Width and track spacing use DistanceChoice, while the physical width is a plain number.
        /// </summary>
        public DistanceChoice ImplementWidth { get; set; }

        public VariableNumber InGroundTurnRadius { get; set; }

        public ImplementOffsets Offsets { get; set; }

        public VariableNumber PhysicalImplementWidth { get; set; }

        public DistanceChoice TrackSpacing { get; set; }
    }
}
