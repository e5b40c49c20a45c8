// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: a crop
namespace MapShots.COM.FODM
{
    /// <summary>
    /// A crop.
    /// </summary>
    public interface IfoCrop
    {
        string Key { get; }
    }
}
