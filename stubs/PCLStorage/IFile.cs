// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
using System.IO;
using System.Threading.Tasks;

namespace PCLStorage
{
    /// <summary>
    /// A file.
    /// </summary>
    public interface IFile
    {
        string Path { get; }

        Task<Stream> OpenAsync(FileAccess fileAccess);
        Task RenameAsync(string newName, NameCollisionOption collisionOption);
        Task DeleteAsync();
    }
}
