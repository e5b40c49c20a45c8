// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: second version of a driver description, with the data it reads
namespace MapShots.COM.FODM
{
    /// <summary>
    /// Second version of a driver description, with the data it reads.
    /// </summary>
    public interface IfoFODDDescription2 : IfoFODDDescription
    {
        FODM_DataFilters DataFilter { get; }
    }
}
