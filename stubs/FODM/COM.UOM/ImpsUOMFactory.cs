// Stand-in for the host's unit-of-measure COM library (MapShots.COM.UOM), which can't be had: the unit factory
namespace MapShots.COM.UOM
{
    /// <summary>
    /// The unit factory.
    /// </summary>
    public interface ImpsUOMFactory
    {
        ImpsUOMValue GetUOMValue(MPS_UOM_Units numerator, MPS_UOM_Units denominator);
        ImpsUOM GetUOM(MPS_UOM_Units numerator, MPS_UOM_Units denominator);
        ImpsUOM GetCommodityUOM(MPS_UOM_Units numerator, MPS_UOM_Units denominator, double weight, double density, bool isCount, bool isVolume);
    }
}
