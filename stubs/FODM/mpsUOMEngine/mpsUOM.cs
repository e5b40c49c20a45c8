// Stand-in for the host's unit-of-measure COM library (mpsUOMEngine), which can't be had: a unit.
using MapShots.COM.UOM;

namespace mpsUOMEngine
{
    /// <summary>
    /// A unit given as numerator over denominator.
    /// </summary>
    public class mpsUOM : ImpsUOM
    {
        public mpsUOM(MPS_UOM_Units numerator, MPS_UOM_Units denominator)
        {
            Numerator = numerator;
            Denominator = denominator;
        }

        public MPS_UOM_Units Numerator { get; private set; }
        public MPS_UOM_Units Denominator { get; private set; }

        public override string ToString()
        {
            return Denominator == MPS_UOM_Units.MPS_UOM_Units_None ? Numerator.ToString() : Numerator + "/" + Denominator;
        }
    }
}
