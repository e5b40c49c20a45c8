/*
 * Carries the outcome of a sync call, with an optional typed payload in the generic subclass.
 */
using Newtonsoft.Json;

namespace CalraTro
{
    public class SyncResult
    {
        public bool IsSuccess
        {
            // Any code other than Error, Unauthorized or StillRunning counts as success.
            get { return ResultCode != SyncResultCode . Error  && ResultCode != SyncResultCode . Unauthorized  && ResultCode != SyncResultCode . StillRunning ; }
        }

        public SyncResultCode ResultCode { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class SyncResult<T> : SyncResult
    {
        public T Value { get; set; }
    }
}
