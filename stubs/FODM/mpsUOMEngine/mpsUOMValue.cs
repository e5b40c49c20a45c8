// Stand-in for the host's unit-of-measure COM library (mpsUOMEngine), which can't be had: a value with units.
using System.Globalization;
using MapShots.COM.UOM;

namespace mpsUOMEngine
{
    /// <summary>
    /// A value with its units. LoadValue takes the value in the base units of its dimension (seconds, metres,
    /// square metres, kilograms, cubic metres) and keeps it converted to the units it is loaded with: 5400
    /// seconds loaded as hours are 1.5.
    /// </summary>
    public class mpsUOMValue : ImpsUOMValue
    {
        public mpsUOMValue(MPS_UOM_Units numerator, MPS_UOM_Units denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }

        public double Value { get; set; }
        public MPS_UOM_Units Numerator { get; private set; }
        public MPS_UOM_Units Denominator { get; private set; }

        public void LoadValue(double value, MPS_UOM_Units numerator, MPS_UOM_Units denominator)
        {
            Value = mpsUOM.FromBase(value, numerator, denominator);
            Numerator = numerator;
            Denominator = denominator;
        }

        /// <summary>
        /// A copy, for keeping a value the caller goes on to overwrite.
        /// </summary>
        public static mpsUOMValue Copy(ImpsUOMValue value)
        {
            var copy = new mpsUOMValue(value.Numerator, value.Denominator);
            copy.Value = value.Value;
            return copy;
        }

        public override string ToString()
        {
            return Value.ToString(CultureInfo.InvariantCulture) + " " + new mpsUOM(Numerator, Denominator);
        }
    }
}
