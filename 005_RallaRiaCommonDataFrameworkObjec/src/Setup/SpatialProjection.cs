using RallaRia.Representation.RepresentationSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// How a track's coordinates are projected.
    /// </summary>
    public class SpatialProjection
    {
        public VariableNumber ElevationReferencePoint { get; set; }

        public DefinedTypeValue ProjectionType { get; set; }
    }
}
