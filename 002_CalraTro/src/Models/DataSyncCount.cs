/*
 * Tallies inserted, updated and deleted rows; Count sums all three and is recomputed on each read.
 */
namespace CalraTro.Models
{
    public class DataSyncCount
    {
        public int InsertCount { get; set; }

        public int UpdateCount { get; set; }

        public int DeleteCount { get; set; }

        public int Count { get { return this.InsertCount + this.UpdateCount + this.DeleteCount; } }
    }
}
