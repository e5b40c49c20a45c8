// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the description of one driver
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The description of one driver.
    /// </summary>
    public interface IfoFODDDescription
    {
        string Key { get; }
        string Name { get; }
        string Description { get; }
        string ProgID { get; }
        object IsFODD { get; }
        object IsPublisher { get; }
    }
}
