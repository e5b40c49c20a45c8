/*
 * Forwards path joining, directory checks and file listing to System.IO, so callers can use
 * IFileSystemWrapper instead of the static APIs.
 */
using System;
using System.IO;

namespace Brimeto.Ag.FarmModel
{
    public class FileSystemWrapper : IFileSystemWrapper
    {
        public string PathCombine(String[] paths)
        {
            return Path.Combine(paths);
        }

        public bool DirectoryExists(string path)
        {
            return Directory.Exists(path);
        }

        public string[] GetFiles(string path, string searchPattern)
        {
            // AllDirectories makes the search include every nested subdirectory, not only the top
            // level.
            return Directory.GetFiles(path,searchPattern,SearchOption.AllDirectories);
        }
    }
}
