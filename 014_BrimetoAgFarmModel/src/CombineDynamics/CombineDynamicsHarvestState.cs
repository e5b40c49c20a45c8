namespace Brimeto.Ag.FarmModel.CombineDynamics
{
    /// <summary>
    /// This enum is internal to this conversion calculation.
    /// </summary>
    internal enum CombineDynamicsHarvestState
    {
        /// <summary>
        /// Unknown is 0 and so is the default value of an unset state.
        /// </summary>
        Unknown,

        Disengaged,

        Engaged,

        StartOfPass,

        EndOfPass
    }
}
