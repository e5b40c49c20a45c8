/*
 * Puts the file and directory calls the card code needs behind one interface, so any
 * implementation can be supplied; GetFiles takes System.IO's SearchOption to choose a
 * top-directory-only or a recursive search.
 */
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    public interface IFileSystem
    {
        void CreateDirectory(string path);
        bool DirectoryExists(string path);
        string GetDirectoryName(string path);
        bool FileExists(string path);
        string ReadAllText(string path);
        void WriteAllText(string path, string text);
        string[] GetDirectories(string path);
        void DeleteFile(string path);
        string GetDirectory(string filePath);
        string[] GetFiles(string directoryPath, string searchPattern, SearchOption searchOption);
        void DeleteDirectory(string directoryPath);
    }
}
