namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Types of pipes to use when generating a tile drainage
    /// marker.
    /// </summary>
    public enum PipeMaterial
    {
        /// <summary>
        /// Not sure what the material of a pipe is.
        /// This is automatically determined by the
        /// diameter of the pipe if not specified.
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// This is a corrugated pipe.
        /// </summary>
        Corrugated,
        /// <summary>
        /// This is a corrugated smooth pipe.
        /// </summary>
        Corrugated_Smooth,
        /// <summary>
        /// This is a Concrete pipe
        /// </summary>
        Concrete
    }
}
