/*
 * Collects the figures of one data sync run: result code, duration, GPS position, insert, update
 * and delete counts on the client and service sides, and the row version reached. The constructor
 * fixes the position. AddClientSyncCount and AddServerSyncCount add DataSyncCount tallies onto
 * running totals, so repeated calls accumulate.
 */
namespace CalraTro.Models
{
    public class ServerDataSyncInfo
    {
        public string result_code { get; set; }

        public double duration { get; set; }

        public byte[] row_version { get; set; }

        public int client_insert_count { get; set; }

        public int client_update_count { get; set; }

        public int client_delete_count { get; set; }

        public int service_insert_count { get; set; }

        public int service_update_count { get; set; }

        public int service_delete_count { get; set; }

        public decimal? gps_latitude { get; set; }

        public decimal? gps_longitude { get; set; }

        public ServerDataSyncInfo(decimal? gpsLatitude, decimal? gpsLongitude)
        {
            this.gps_latitude = gpsLatitude;
            this.gps_longitude = gpsLongitude;
            // Starts as an eight-byte array, the width ToInt64 reads, so row_version is non-null
            // until UpdateRowVersion sets it.
            this.row_version = new byte[8];
        }

        public void AddClientSyncCount(DataSyncCount syncCount)
        {
            this.client_insert_count += syncCount.InsertCount;
            this.client_update_count += syncCount.UpdateCount;
            this.client_delete_count += syncCount.DeleteCount;
        }

        public void AddServerSyncCount(DataSyncCount syncCount)
        {
            this.service_insert_count += syncCount.InsertCount;
            this.service_update_count += syncCount.UpdateCount;
            this.service_delete_count += syncCount.DeleteCount;
        }

        /// <summary>
        /// Overwrites the stored value outright; unlike FileSyncCount.Add, nothing here keeps the
        /// larger of the two.
        /// </summary>
        public void UpdateRowVersion(byte[] rowVersion)
        {
            this.row_version = rowVersion;
        }
    }
}
