// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a component of a machine
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A component of a machine.
    /// </summary>
    public interface IfoComponent
    {
    }
}
