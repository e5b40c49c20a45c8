// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    /// <summary>
    /// File system of this machine.
    /// </summary>
    public class LocalFileSystem : IFileSystem
    {
        public Task<IFolder> GetFolderFromPathAsync(string path)
        {
            IFolder folder = Directory.Exists(path) ? new FileSystemFolder(path) : null;
            return Task.FromResult(folder);
        }
    }
}
