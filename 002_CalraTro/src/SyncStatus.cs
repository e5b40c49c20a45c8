/*
 * Plain holders for the last sync time, the pending change count and file-transfer progress.
 */
using System;

namespace CalraTro
{
    public class SyncStatus
    {
        public DateTime LastSyncDateTime { get; set; }
        public int CurrentChangeCount { get; set; }
    }

    public class SyncFileProgress
    {
        public int Current { get; set; }
        public int Total { get; set; }
    }
}
