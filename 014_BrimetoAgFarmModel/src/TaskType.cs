namespace Brimeto.Ag.FarmModel
{
    using System;

    /// <summary>
    /// General categories of operation.  This enum is a flags enum.
    /// </summary>
    [Flags]
    public enum TaskType
    {
        /// <summary>
        /// TaskType.Unknown = 0
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// TaskType.Harvest = 1
        /// </summary>
        Harvest = (1 << 0),

        /// <summary>
        /// TaskType.Planting = 2
        /// </summary>
        Planting = (1 << 1),

        /// <summary>
        /// TaskType.Spreading = 4
        /// </summary>
        Spreading = (1 << 2),

        /// <summary>
        /// TaskType.Spraying = 8
        /// </summary>
        Spraying = (1 << 3),

        /// <summary>
        /// TaskType.Scouting = 16
        /// </summary>
        Scouting = (1 << 4),

        /// <summary>
        /// TaskType.LandPrep = 32
        /// </summary>
        LandPrep = (1 << 5),

        /// <summary>
        /// TaskType.Livestock = 64
        /// </summary>
        Livestock = (1 << 6),

        /// <summary>
        /// TaskType.Transport = 128
        /// </summary>
        Transport = (1 << 7),

        /// <summary>
        /// TaskType.FarmMaint = 256
        /// </summary>
        FarmMaint = (1 << 8),

        /// <summary>
        /// TaskType.SoilTest = 512
        /// </summary>
        SoilTest = (1 << 9),

        /// <summary>
        /// TaskType.SampleLogging = 1024 (yield sample logging)
        /// </summary>
        SampleLogging = (1 << 10),
    }
}
