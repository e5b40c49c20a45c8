/*
 * Names the error kinds of this messaging layer; members take implicit values 0 to 7 in
 * declaration order.
 */
namespace RallaRia.Core.Messaging.Mfm.Errors
{
    public enum ErrorId
    {
        ConnectionTimeoutError,
        NoAddressFoundError,
        UnknownConnectionError,
        UnknownSyncError,
        InvalidResponseError,
        InvalidSoftwareResponseError,
        NoResponseReceivedError,
        InvalidChecksumError
    }
}
