/*
 * Holds a guidance track along a recorded curve, with its shift, its reference position and its
 * spatial projection.
 */
using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A guidance track that follows a recorded curve.
    /// </summary>
    public class CurvedTrackedLine : SpatialItem
    {
        public VariableNumber EastShiftComponent { get; set; }

        public VariableNumber NorthShiftComponent { get; set; }

        /// <summary>
        /// The reference coordinates are VariableNumbers, so the unit travels with each value.
        /// </summary>
        public VariableNumber ReferenceLatitude { get; set; }

        public VariableNumber ReferenceLongitude { get; set; }

        public UniqueEntity TaggedEntity { get; set; }

        public SpatialProjection SpatialProjection { get; set; }
    }
}
