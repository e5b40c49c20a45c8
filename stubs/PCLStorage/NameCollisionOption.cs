// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
namespace PCLStorage
{
    /// <summary>
    /// What to do when the new name is taken.
    /// </summary>
    public enum NameCollisionOption
    {
        ReplaceExisting,
    }
}
