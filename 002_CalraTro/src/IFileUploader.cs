using System;
using System.Threading.Tasks;
using CalraTro.Models;

namespace CalraTro
{
    /// <summary>
    /// Uploads one kind of locally stored file.
    /// </summary>
    public interface IFileUploader
    {
        string FileType { get; }

        int GetPendingUploadCount();

        Task<FileSyncCount> UploadFilesAsync(IProgress<int> progress);
    }
}
