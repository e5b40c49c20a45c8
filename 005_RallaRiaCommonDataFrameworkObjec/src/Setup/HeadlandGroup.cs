/*
 * A spatial item with inner and outer offsets and flags for how a headland is driven and used.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A headland of a boundary.
    /// </summary>
    public class HeadlandGroup : SpatialItem
    {
        public VariableNumber ExteriorHeadlandOffset { get; set; }

        public VariableNumber InteriorHeadlandOffset { get; set; }

        public bool IsDrivenExterior { get; set; }

        public bool IsInterior { get; set; }

        public bool IsTurnPredictor { get; set; }

        /// <summary>
        /// A plain int key; nothing here resolves it to a shape.
        /// </summary>
        public int ShapeLookupId { get; set; }
    }
}
