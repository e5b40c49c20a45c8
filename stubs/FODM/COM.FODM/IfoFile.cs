// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: one file a driver found in a card folder
namespace MapShots.COM.FODM
{
    /// <summary>
    /// One file a driver found in a card folder.
    /// </summary>
    public interface IfoFile
    {
        string Key { get; }
        string Name { get; }
        string Folder { get; }
        string FullPath { get; }
        string Extension { get; }
        string ProjectionCode { get; }
        bool Cartesian { get; }
        bool Selected { get; set; }
        object Tag { get; set; }
        IfoProperties Properties { get; }
    }
}
