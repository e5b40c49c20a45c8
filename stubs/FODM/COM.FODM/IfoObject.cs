// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: an object of the host that writes itself as XML
namespace MapShots.COM.FODM
{
    /// <summary>
    /// An object of the host that writes itself as XML.
    /// </summary>
    public interface IfoObject
    {
        string ExportXML(string indent);
    }
}
