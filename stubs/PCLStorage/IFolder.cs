// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
using System.Collections.Generic;
using System.Threading.Tasks;

namespace PCLStorage
{
    /// <summary>
    /// A folder; names given to it may be relative to it or full paths.
    /// </summary>
    public interface IFolder
    {
        string Path { get; }

        Task<ExistenceCheckResult> CheckExistsAsync(string name);
        Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option);
        Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option);
        Task<IFile> GetFileAsync(string name);
        Task<IList<IFile>> GetFilesAsync();
        Task DeleteAsync();
    }
}
