// Stand-in for the host's unit-of-measure COM library (MapShots.COM.UOM), which can't be had: the units
namespace MapShots.COM.UOM
{
    /// <summary>
    /// The units.
    /// </summary>
    public enum MPS_UOM_Units
    {
        MPS_UOM_Units_None,
        MPS_UOM_Units_TImeHour,
        MPS_UOM_Units_DistanceMeter,
        MPS_UOM_Units_Mass,
        MPS_UOM_Units_MassFlow,
        MPS_UOM_Units_AreaHectare,
        MPS_UOM_Units_Thickness,
        MPS_UOM_Units_GrainMoistureDryBasisPercent,
        MPS_UOM_Units_Volume,
        MPS_UOM_SACK,
    }
}
