/*
 * Tallies one file transfer run: succeeded, not-found and failed files, bytes moved, and the
 * highest row version seen. Add merges another tally into this one.
 */
namespace CalraTro.Models
{
    public class FileSyncCount
    {
        public int SucceededCount { get; set; }

        public int NotFoundCount { get; set; }

        public int ErrorCount { get; set; }

        /// <summary>
        /// ErrorCount is left out of this sum.
        /// </summary>
        public int ResultCount { get { return SucceededCount + NotFoundCount; } }

        public long Size { get; set; }

        public byte[] RowVersion { get; set; }

        public string FileName { get; set; }

        public void Add(FileSyncCount syncCount)
        {
            this.SucceededCount += syncCount.SucceededCount;
            this.Size += syncCount.Size;
            this.NotFoundCount += syncCount.NotFoundCount;
            this.ErrorCount += syncCount.ErrorCount;
            // Keeps the larger of the two row versions; a null on either side yields the other.
            this.RowVersion = SysRowUtility.MaxRowVersion(this.RowVersion, syncCount.RowVersion);
        }
    }
}
