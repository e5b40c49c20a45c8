// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    /// <summary>
    /// A file on the local disk.
    /// </summary>
    public class FileSystemFile : IFile
    {
        public FileSystemFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        /// <summary>
        /// The stub opens the file synchronously and returns an already completed task, without the
        /// cancellation token that the library's methods accept.
        /// </summary>
        public Task<Stream> OpenAsync(FileAccess fileAccess)
        {
            Stream stream = fileAccess == FileAccess.Read
                ? new FileStream(Path, FileMode.Open, System.IO.FileAccess.Read, FileShare.Read)
                : new FileStream(Path, FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite);
            return Task.FromResult(stream);
        }

        public Task RenameAsync(string newName, NameCollisionOption collisionOption)
        {
            var newPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), newName);
            if (newPath != Path)
            {
                File.Move(Path, newPath, collisionOption == NameCollisionOption.ReplaceExisting);
                Path = newPath;
            }
            return Task.CompletedTask;
        }

        public Task DeleteAsync()
        {
            if (!File.Exists(Path))
                throw new FileNotFoundException("File not found: " + Path, Path);
            File.Delete(Path);
            return Task.CompletedTask;
        }
    }
}
