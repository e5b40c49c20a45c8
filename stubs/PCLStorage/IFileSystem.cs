// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
using System.Threading.Tasks;

namespace PCLStorage
{
    /// <summary>
    /// Looks up folders by path.
    /// </summary>
    public interface IFileSystem
    {
        /// <summary>
        /// The folder at the path, or null when no folder exists there.
        /// </summary>
        Task<IFolder> GetFolderFromPathAsync(string path);
    }
}
