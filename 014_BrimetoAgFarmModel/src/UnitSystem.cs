/*
 * Chooses between metric and US measurement conventions; Metric, being first, is the default.
 */
namespace Brimeto.Ag.FarmModel
{
    public enum UnitSystem
    {
        Metric,

        US
    }
}
