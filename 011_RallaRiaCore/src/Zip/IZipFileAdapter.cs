/*
 * Wraps zip archive handling behind a disposable interface: Read yields an adapter for an existing
 * archive, and its members then add, count, extract, password-protect or save entries.
 */
using System;
using System.Collections.Generic;

namespace RallaRia.Core.Zip
{
    public interface IZipFileAdapter: IDisposable
    {
        bool IsZipFile(string filePath);

        // instance methods
        IZipFileAdapter Read(string filePath);

        // instance members
        int Count { get; }
        void AddDirectory(string dirName, string dirPathInArchive);
        void AddFiles(IEnumerable<string> filePathPaths);
        void Save(string filePath);
        void ExtractAll(string dirPath, bool overwrite);
        void SetPassword(string password);
        bool ContainsFile(string fileName);
    }
}
