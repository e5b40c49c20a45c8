// Stand-in for the host's unit-of-measure COM class mpsUOMEngine.mpsUOMFactory, which can't be had.
using System.Runtime.InteropServices;
using MapShots.COM.UOM;

namespace mpsUOMEngine
{
    /// <summary>
    /// Makes units and values with units.
    /// </summary>
    [ProgId("mpsUOMEngine.mpsUOMFactory")]
    public class mpsUOMFactory : ImpsUOMFactory
    {
        public ImpsUOMValue GetUOMValue(MPS_UOM_Units numerator, MPS_UOM_Units denominator)
        {
            return new mpsUOMValue(numerator, denominator);
        }

        public ImpsUOM GetUOM(MPS_UOM_Units numerator, MPS_UOM_Units denominator)
        {
            return new mpsUOM(numerator, denominator);
        }

        /// <summary>
        /// The commodity's weight, density and kind are not kept.
        /// </summary>
        public ImpsUOM GetCommodityUOM(MPS_UOM_Units numerator, MPS_UOM_Units denominator, double weight, double density, bool isCount, bool isVolume)
        {
            return new mpsUOM(numerator, denominator);
        }
    }
}
