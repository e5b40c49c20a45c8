// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the data a summary loader holds
namespace MapShots.COM.FODM
{
    /// <summary>
    /// The data a summary loader holds.
    /// </summary>
    public interface IfoSummary
    {
        IfoCollection<IfoDomain> Domains { get; }
        IfoCollection<IfoCrop> Crops { get; }
        IfoCollection<IfoProduct> Products { get; }
        IfoCollection<IfoMachine> Machines { get; }
    }
}
