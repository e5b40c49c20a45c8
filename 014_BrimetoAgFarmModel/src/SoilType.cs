/*
 * Lists soil texture classes such as clay, sand, silt and loam mixes, with UNKNOWN as the default.
 */
namespace Brimeto.Ag.FarmModel
{
    public enum SoilType
    {
        UNKNOWN,

        CLAY,

        CLAY_LOAM,

        SANDY,

        SANDY_LOAM,

        SILT,

        LOAM,

        LOAMY_SAND,

        SANDY_CLAY,

        SANDY_CLAY_LOAM,

        SILT_CLAY_LOAM,

        SILT_LOAM,

        SILTY_CLAY,

        /// <summary>Humus.</summary>
        Humus,
    }
}
