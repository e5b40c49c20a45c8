// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
namespace PCLStorage
{
    /// <summary>
    /// What a path names.
    /// </summary>
    public enum ExistenceCheckResult
    {
        NotFound,
        FileExists,
        FolderExists,
    }
}
