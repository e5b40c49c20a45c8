// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a machine used in a region
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A machine used in a region.
    /// </summary>
    public interface IfoMachineUse
    {
        IfoTotals TimeTotals { get; }
    }
}
