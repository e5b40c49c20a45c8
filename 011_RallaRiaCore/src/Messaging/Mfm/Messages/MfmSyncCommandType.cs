/*
 * Names the command codes of the sync exchange, each pinned to an explicit numeric value.
 */
namespace RallaRia.Core.Messaging.Mfm.Messages
{
    public enum MfmSyncCommandType
    {
        /// <summary>
        /// Values are explicit and not contiguous, and each lies between 0x03 and 0xFF, so it fits
        /// in one byte; a cast from an unlisted number still compiles but matches no member.
        /// </summary>
        ConnectionReady = 0x03,
        VersionRequest = 0x04,
        Version = 0x05,
        SyncTypeRequest = 0x15,
        SyncAll = 0x16,
        SyncRecent = 0x17,
        SyncPush = 0x18,
        UploadRequest = 0x20,
        UploadReceived = 0x21,
        UploadFileNameRequest = 0x22,
        UploadContinue = 0x23,
        UploadComplete = 0x25,
        UploadFileName = 0x28,
        UploadFileData = 0x29,
        Ok = 0x40,
        Fail = 0x41,
        Offline = 0x45,
        Bye = 0x69,
        Idle = 0xFE,
        Unknown = 0xFF
    }
}
