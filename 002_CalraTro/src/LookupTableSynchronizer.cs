/*
 * Synchronizes a lookup table in the download direction only. It takes the last sync point,
 * fetches entries starting from that point's row version, writes them to the local database and
 * then moves the sync point forward. Upload and upload-delete do no work and return an empty
 * count.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Mitevex.Core.DataModel;

using CalraTro.Models;

namespace CalraTro
{
    public class LookupTableSynchronizer<T> : TableSynchronizer<T> where T : IDataModel, new()
    {
        public LookupTableSynchronizer(Table<T> table, IServiceClient<T> client, IDatabase db) : base(table, client, db) {}

        #region Synchronize
        public async override Task SynchronizeAsync(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints = null)
        {
            var lastSyncPoint = GetLastSyncPoint(sysSyncPoints);
            var entityResult = await Client.GetEntriesAsync(lastSyncPoint.syn_row_version);

            Sync(database,  entityResult.Items);
            // The sync point moves only after Sync returns, so if Sync throws, the old point is
            // kept.
            UpdateSyncPoint(database, lastSyncPoint, entityResult);
        }

        public override async Task<DataSyncCount> SynchronizeUploadAsync(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints = null)
        {
            // Lookup data is never sent up, so this always reports a fresh, empty DataSyncCount.
            return await Task.FromResult(new DataSyncCount());
        }

        public override async Task<DataSyncCount> SynchronizeUploadDeleteAsync(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints)
        {
            return await Task.FromResult(new DataSyncCount());
        }
        #endregion
    }
}
