// Recording stand-in for the FODM desktop host, which can't be had: the files of the device.
using System.Collections;
using System.Collections.Generic;
using MapShots.COM.FODM;

namespace FODM.Host
{
    /// <summary>
    /// The files a driver found, in the order it added them.
    /// </summary>
    public class HostFiles : IfoFiles
    {
        private List<IfoFile> _files = new List<IfoFile>();

        public int Count
        {
            get { return _files.Count; }
        }

        public void Add(IfoFile file)
        {
            _files.Add(file);
        }

        public IEnumerator GetEnumerator()
        {
            return _files.GetEnumerator();
        }
    }
}
