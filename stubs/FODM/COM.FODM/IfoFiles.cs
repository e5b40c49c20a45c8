// Stand-in for the FODM host's COM type library (MapShots.COM.FODM), which can't be had: the files of a device, enumerable as IfoFile
using System.Collections;

namespace MapShots.COM.FODM
{
    /// <summary>
    /// The files of a device, enumerable as IfoFile.
    /// </summary>
    public interface IfoFiles : IEnumerable
    {
        void Add(IfoFile file);
    }
}
