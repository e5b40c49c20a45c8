// Stand-in for the host's unit-of-measure COM library (MapShots.COM.UOM), which can't be had: a value with its units
namespace MapShots.COM.UOM
{
    /// <summary>
    /// A value with its units.
    /// </summary>
    public interface ImpsUOMValue
    {
        void LoadValue(double value, MPS_UOM_Units numerator, MPS_UOM_Units denominator);
        double Value { get; set; }
        MPS_UOM_Units Numerator { get; }
        MPS_UOM_Units Denominator { get; }
    }
}
