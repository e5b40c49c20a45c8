// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a container (bin) of a machine
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A container (bin) of a machine.
    /// </summary>
    public interface IfoContainer
    {
    }
}
