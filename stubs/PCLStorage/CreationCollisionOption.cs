// Stands in for the PCLStorage package (portable file storage of the phone platforms); it works over System.IO.
namespace PCLStorage
{
    /// <summary>
    /// What to do when the item to create exists.
    /// </summary>
    public enum CreationCollisionOption
    {
        ReplaceExisting,
        OpenIfExists,
    }
}
