namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Enum for GPS quality.
    /// </summary>
    public enum GPSQuality
    {
        /// <summary>
        /// Unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Invalid
        /// </summary>
        Invalid = 1,
        /// <summary>
        /// GPS Fix
        /// </summary>
        GPSFix = 2,
        /// <summary>
        /// DGPS
        /// </summary>
        DGPS = 3,
        /// <summary>
        /// PPS Fix
        /// </summary>
        PPSFix = 4,
        /// <summary>
        /// Fixed RTK
        /// </summary>
        FixedRTK = 5,
        /// <summary>
        /// Float RTK
        /// </summary>
        FloatRTK = 6,
        /// <summary>
        /// Estimated GPS
        /// </summary>
        Estimated = 7,
        /// <summary>
        /// Manual
        /// </summary>
        Manual = 8,
        /// <summary>
        /// Simulator
        /// </summary>
        Simulator = 9,
        /// <summary>
        /// Military
        /// </summary>
        Military = 10,
        /// <summary>
        /// OmniStar HP Converged
        /// </summary>
        OmniStarHPConverged = 11,
        /// <summary>
        /// OmniStar XP Converged
        /// </summary>
        OmniStarXPConverged = 12,
        /// <summary>
        /// OmniStar HP Unconverged
        /// </summary>
        OmniStarHPUnconverged = 13,
        /// <summary>
        /// OmniStar XP Unconverged
        /// </summary>
        OmniStarXPUnconverged = 14,
        /// <summary>
        /// OmniStar VBS
        /// </summary>
        OmniStarVBS = 15,
        /// <summary>
        /// RTK DGPS
        /// </summary>
        RTKDGPS = 16
    }
}
