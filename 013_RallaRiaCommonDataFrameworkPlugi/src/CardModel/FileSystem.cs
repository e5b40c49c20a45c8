/*
 * Passes each IFileSystem call straight through to the static System.IO Directory and File APIs or
 * to DirectoryInfo and FileInfo. This lets code such as CardModel be handed another IFileSystem
 * implementation.
 */
using System.IO;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel
{
    public class FileSystem : IFileSystem
    {
        public void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        /// <summary>
        /// Returns only the last path segment from DirectoryInfo.Name, not the parent path:
        /// "C:\a\b" gives "b".
        /// </summary>
        public string GetDirectoryName(string path)
        {
            return new DirectoryInfo(path).Name;
        }

        public bool FileExists(string path)
        {
            return File.Exists(path);
        }

        public string ReadAllText(string path)
        {
            return File.ReadAllText(path);
        }

        public void WriteAllText(string path, string text)
        {
            File.WriteAllText(path, text);
        }

        public string[] GetDirectories(string path)
        {
            return Directory.GetDirectories(path);
        }

        public void DeleteFile(string path)
        {
            File.Delete(path);
        }

        /// <summary>
        /// Returns the full path of the folder that holds the file: "C:\a\b.txt" gives "C:\a".
        /// </summary>
        public string GetDirectory(string filePath)
        {
            return new FileInfo(filePath).Directory.FullName;
        }

        public string[] GetFiles(string directoryPath, string searchPattern, SearchOption searchOption)
        {
            return Directory.GetFiles(directoryPath, searchPattern, searchOption);
        }

        public void DeleteDirectory(string directoryPath)
        {
            // The true argument makes the delete recursive, so everything inside the folder is
            // removed as well.
            Directory.Delete(directoryPath, true);
        }
    }
}
