using System;
using System.Threading.Tasks;
using CalraTro.Models;

namespace CalraTro
{
    /// <summary>
    /// Downloads one kind of file for one farm, in batches after a sync point.
    /// </summary>
    public interface IFileDownloader
    {
        string FileType { get; }

        int GetPendingDownloadCount(SysSyncPoint sysSyncPoint);

        Task<FileSyncCount> DownloadFilesAsync(SysSyncPoint sysSyncPoint, IProgress<int> progress);
    }
}
