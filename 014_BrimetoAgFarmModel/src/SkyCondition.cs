namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Enumerates sky conditions that affect lighting conditions.
    /// </summary>
    public enum SkyCondition
    {
        /// <summary>
        /// No value or value is not supported by the source.
        /// </summary>
        UNKNOWN,

        /// <summary>
        /// Very dense layer of gray or white overcast.
        /// </summary>
        CLOUDY,

        /// <summary>
        /// Clear and cloudless.
        /// </summary>
        SUNNY,

        /// <summary>
        /// More than half cloud cover.
        /// </summary>
        MOSTLY_CLOUDY,

        /// <summary>
        /// Fog covering the area of operation.
        /// </summary>
        FOGGY,

        /// <summary>
        /// Less than half cloud cover.
        /// </summary>
        MOSTLY_SUNNY,

        /// <summary>
        /// Rain in the area of operation.
        /// </summary>
        RAINY,

        /// <summary>
        /// Snow in the area of operation.
        /// </summary>
        SNOWY,

        /// <summary>Hail.</summary>
        HailEvent,

        /// <summary>Haze.</summary>
        HazeEvent,

        /// <summary>Sleet.</summary>
        Sleet,

        /// <summary>Chance of rain.</summary>
        ChanceOfRain,

        /// <summary>Cold.</summary>
        Cold,

        /// <summary>Hot.</summary>
        Hot,

        /// <summary>Night (dark).</summary>
        Night,

        /// <summary>Light rain of fine drops.</summary>
        Drizzle,
    }
}
