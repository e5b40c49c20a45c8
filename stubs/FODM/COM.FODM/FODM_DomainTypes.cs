// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the kinds of domain
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The kinds of domain.
    /// </summary>
    public enum FODM_DomainTypes
    {
        FODM_DomainType_Farm,
        FODM_DomainType_Crop,
    }
}
