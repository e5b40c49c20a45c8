/*
 * Names the state of the soil, from very dry to very wet, plus frozen and stubble.
 */
namespace Brimeto.Ag.FarmModel
{
    public enum SoilCondition
    {
        UNKNOWN,

        WET,

        DRY,

        OPTIMAL,

        VERY_DRY,

        VERY_WET,

        /// <summary>Moist.</summary>
        Moist,

        /// <summary>Damp.</summary>
        Damp,

        /// <summary>Frozen soil.</summary>
        Frozen,

        /// <summary>Stubble.</summary>
        Stubble,
    }
}
