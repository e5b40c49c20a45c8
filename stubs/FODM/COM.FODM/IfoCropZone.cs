// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a crop-type domain
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A crop-type domain.
    /// </summary>
    public interface IfoCropZone : IfoDomain
    {
        string CropKey { set; }
    }
}
