/*
 * Collects upload and download totals for one file sync run, along with its result code and
 * duration, by adding FileSyncCount tallies.
 */
namespace CalraTro.Models
{
    public class ServerFileSyncInfo
    {
        public string result_code { get; set; }

        public double duration { get; set; }

        public int file_upload_count { get; set; }

        public long file_upload_size { get; set; }

        public int file_download_count { get; set; }

        public long file_download_size { get; set; }

        /// <summary>
        /// Only SucceededCount and Size are added; the not-found count, error count and row version
        /// are dropped here.
        /// </summary>
        public void AddUploadSyncCount(FileSyncCount fileSyncCount)
        {
            this.file_upload_count += fileSyncCount.SucceededCount;
            this.file_upload_size += fileSyncCount.Size;
        }

        public void AddDownloadSyncCount(FileSyncCount fileSyncCount)
        {
            this.file_download_count += fileSyncCount.SucceededCount;
            this.file_download_size += fileSyncCount.Size;
        }
    }
}
