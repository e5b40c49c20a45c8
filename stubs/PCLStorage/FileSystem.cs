// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
namespace PCLStorage
{
    /// <summary>
    /// Entry point to the local file system.
    /// </summary>
    public static class FileSystem
    {
        private static readonly IFileSystem _current = new LocalFileSystem();

        public static IFileSystem Current
        {
            get { return _current; }
        }
    }
}
