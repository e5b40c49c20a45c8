namespace Brimeto.Ag.FarmModel.Spatial
{
    /// <summary>
    /// Receives geometry as calls: BeginGeometry, then for each figure BeginFigure, any number of
    /// LineTo calls and EndFigure, then EndGeometry. Each BeginFigure and BeginGeometry is closed
    /// by its matching End call.
    /// </summary>
    public interface IPipeline
    {
        /// <summary>
        /// Begins the geometry.
        /// </summary>
        /// <param name="type">The Spatial Type.</param>
        void BeginGeometry(SpatialType type);

        /// <summary>
        /// Begins the figure.
        /// </summary>
        /// <param name="position">The Point</param>
        void BeginFigure(Point position);

        /// <summary>
        /// Lines to.
        /// </summary>
        /// <param name="position">The Position</param>
        void LineTo(Point position);

        /// <summary>
        /// Ends the figure.
        /// </summary>
        void EndFigure();

        /// <summary>
        /// Ends the geomerty.
        /// </summary>
        void EndGeometry();
    }
}
