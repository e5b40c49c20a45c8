/*
 * Names the two sync directions, download and upload, which take the implicit values 0 and 1.
 */
namespace RallaRia.Core.Messaging.Mfm.Server.States
{
    public enum SyncOperationType
    {
        Download,
        Upload
    }
}
