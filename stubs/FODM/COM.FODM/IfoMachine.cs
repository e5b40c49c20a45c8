// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a machine
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A machine.
    /// </summary>
    public interface IfoMachine
    {
        IfoProperties Properties { get; }
    }
}
