namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// IsoGuidancePatternOptions
    /// </summary>
    internal enum IsoGuidancePatternOptions
    {
        /// <summary>
        /// UNKNOWN
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// CLOCKWISE
        /// </summary>
        Clockwise = 1,
        /// <summary>
        /// COUNTER_CLOCKWISE
        /// </summary>
        CounterClockwise = 2,
        /// <summary>
        /// FULL_CIRCLE
        /// </summary>
        FullCircle = 3
    }
}
