// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace PCLStorage
{
    /// <summary>
    /// A folder on the local disk.
    /// </summary>
    public class FileSystemFolder : IFolder
    {
        public FileSystemFolder(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        /// <summary>
        /// Each method here does its disk work synchronously and returns an already completed task,
        /// and none takes the cancellation token that the library's versions accept.
        /// </summary>
        public Task<ExistenceCheckResult> CheckExistsAsync(string name)
        {
            var path = System.IO.Path.Combine(Path, name);
            if (File.Exists(path))
                return Task.FromResult(ExistenceCheckResult.FileExists);
            if (Directory.Exists(path))
                return Task.FromResult(ExistenceCheckResult.FolderExists);
            return Task.FromResult(ExistenceCheckResult.NotFound);
        }

        public Task<IFolder> CreateFolderAsync(string desiredName, CreationCollisionOption option)
        {
            var path = System.IO.Path.Combine(Path, desiredName);
            if (Directory.Exists(path))
            {
                if (option == CreationCollisionOption.ReplaceExisting)
                    Directory.Delete(path, true);
            }
            Directory.CreateDirectory(path);
            return Task.FromResult<IFolder>(new FileSystemFolder(path));
        }

        public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option)
        {
            var path = System.IO.Path.Combine(Path, desiredName);
            if (File.Exists(path))
            {
                if (option == CreationCollisionOption.ReplaceExisting)
                    File.WriteAllBytes(path, new byte[0]);
            }
            else
            {
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(path));
                File.WriteAllBytes(path, new byte[0]);
            }
            return Task.FromResult<IFile>(new FileSystemFile(path));
        }

        /// <summary>
        /// Throws FileNotFoundException when the file is missing.
        /// </summary>
        public Task<IFile> GetFileAsync(string name)
        {
            var path = System.IO.Path.Combine(Path, name);
            if (!File.Exists(path))
                throw new FileNotFoundException("File not found: " + path, path);
            return Task.FromResult<IFile>(new FileSystemFile(path));
        }

        public Task<IList<IFile>> GetFilesAsync()
        {
            IList<IFile> files = Directory.GetFiles(Path).Select(x => (IFile)new FileSystemFile(x)).ToList();
            return Task.FromResult(files);
        }

        public Task DeleteAsync()
        {
            Directory.Delete(Path, true);
            return Task.CompletedTask;
        }
    }
}
