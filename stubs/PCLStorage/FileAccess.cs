// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
namespace PCLStorage
{
    /// <summary>
    /// How a file is opened.
    /// </summary>
    public enum FileAccess
    {
        Read,
        ReadAndWrite,
    }
}
