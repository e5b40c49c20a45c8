/*
 * Abstracts path joining, directory checks and file search so another implementation can stand
 * behind callers.
 */
namespace Brimeto.Ag.FarmModel
{
    public interface IFileSystemWrapper
    {
        string PathCombine(params string[] paths);
        bool DirectoryExists(string path);
        string[] GetFiles(string path, string searchPattern);
    }
}
