// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a domain (farm, field, crop zone)
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A domain (farm, field, crop zone).
    /// </summary>
    public interface IfoDomain
    {
        string Key { get; }
    }
}
