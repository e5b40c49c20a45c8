/*
 * Builds one table synchronizer per registered type and drives them through either a first full
 * download or an incremental two-way sync on the sync database. The constructor fills the
 * synchronizer list, a delete reader for each synchronizer and a single sync-point reader through
 * AddSynchronizer, and both sync methods walk the list in that order. InitializeAsync fetches
 * every table before it writes. SynchronizeAsync runs each phase across all tables before starting
 * the next. Row counts and row versions go into the optional ServerDataSyncInfo. Errors come back
 * as a SyncResult with message and stack trace instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Mitevex.Core.DataModel;
using CalraTro.Models;

namespace CalraTro
{
    /// <summary>
    /// Runs one synchronizer per registered table: lookup tables download only, data tables go both
    /// ways and FarmFile rows use the update-only synchronizer. The FarmFiles group covers only
    /// FarmFile.
    /// </summary>
    public class DatabaseSynchronizer
    {
        /// <summary>
        /// _deleteReaders holds each synchronizer's server-delete call from its own ServiceClient;
        /// _syncPointReader is the first client's sync-point call and serves all tables.
        /// </summary>
        private readonly IDatabase _database;
        private readonly HttpMessageInvoker _client;
        private readonly List<ISynchronizer> _synchronizers = new List<ISynchronizer>();
        private readonly Dictionary<ISynchronizer, Func<byte[], Task<List<ServerSyncDelete>>>> _deleteReaders = new Dictionary<ISynchronizer, Func<byte[], Task<List<ServerSyncDelete>>>>();
        private Func<byte[], Task<List<ServerSyncPoint>>> _syncPointReader;

        public DatabaseSynchronizer(IDatabase database, HttpMessageInvoker client, SyncTableGroup tableGroup)
        {
            // Must run before Tables is used below to list and resolve the registered types.
            TablesInitializer.Initialize();

            _database = database;
            _client = client;

            // AddSynchronizer is found by name through reflection so the generic method can be
            // called with a runtime Type. Renaming it or changing its visibility makes GetMethod
            // return null.
            var create = typeof(DatabaseSynchronizer).GetMethod("AddSynchronizer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // Lookup types come first, so every phase handles lookup tables before data tables.
            foreach (var type in Tables.GetLookupTypes().Concat(Tables.GetDataTypes()))
            {
                if (tableGroup == SyncTableGroup.FarmFiles && type != typeof(FarmFile))
                    continue;
                create.MakeGenericMethod(type).Invoke(this, null);
            }
        }

        private void AddSynchronizer<T>() where T : IDataModel, new()
        {
            var table = Tables.Table<T>();
            var client = new ServiceClient<T>(table, _client);
            ISynchronizer synchronizer;
            // The FarmFile test comes first, so FarmFile gets the update-only synchronizer even if
            // it is also listed as a lookup type.
            if (typeof(T) == typeof(FarmFile))
                synchronizer = new UpdateTableSynchronizer<T>(table, client, _database);
            else if (Tables.GetLookupTypes().Contains(typeof(T)))
                synchronizer = new LookupTableSynchronizer<T>(table, client, _database);
            else
                synchronizer = new TableSynchronizer<T>(table, client, _database);

            _synchronizers.Add(synchronizer);
            _deleteReaders.Add(synchronizer, client.GetServerSyncDeletesAsync);
            // Only the first table's client supplies the sync-point reader.
            if (_syncPointReader == null)
                _syncPointReader = client.GetServerSyncPointAsync;
        }

        public int GetTableCount()
        {
            return _synchronizers.Count;
        }

        /// <summary>
        /// First download: every table is fetched, then all are cleared and filled in one
        /// transaction, so a failed download leaves the store as it was.
        /// </summary>
        public async Task<SyncResult> InitializeAsync(IProgress<int> progress = null, ServerDataSyncInfo syncInfo = null)
        {
            var result = new SyncResult() { ResultCode = SyncResultCode.Success };
            try
            {
                var sysSyncPoints = new List<SysSyncPoint>();
                var downloads = new List<GetEntitiesResult<IDataModel>>();
                // Downloads run one after another; their results line up by index with
                // _synchronizers for the write loop below.
                foreach (var synchronizer in _synchronizers)
                {
                    downloads.Add(await synchronizer.DownloadAsync(sysSyncPoints));
                }

                using (var syncDb = _database.GetSyncDatabase())
                {
                    syncDb.BeginTransaction();
                    // Only table sync points (syn_type 'T') are dropped. CompleteDownload then
                    // gets the same sysSyncPoints list the downloads received.
                    syncDb.Execute("delete from SysSyncPoint where syn_type = 'T'");
                    for (int i = 0; i < _synchronizers.Count; i++)
                    {
                        // Each table is cleared just before its own rows are written.
                        _synchronizers[i].Clear(syncDb);
                        var count = _synchronizers[i].CompleteDownload(syncDb, sysSyncPoints, downloads[i], progress);
                        if (syncInfo != null)
                        {
                            syncInfo.AddServerSyncCount(count);
                            // The row version kept in syncInfo comes from MaxRowVersion of its
                            // current value and this table's download.
                            syncInfo.UpdateRowVersion(SysRowUtility.MaxRowVersion(syncInfo.row_version, downloads[i].SysRowVersion));
                        }
                    }
                    syncDb.Commit();
                }
            }
            catch (Exception ex)
            {
                result.ResultCode = SyncResultCode.Error;
                result.ErrorMessage = ex.Message + "\r\n" + ex.StackTrace;
            }
            return result;
        }

        /// <summary>
        /// Per table: pre-sync, upload, upload deletes, then server deletes and download. A table
        /// the server reports no change for since its sync point is not downloaded. The result's
        /// Value lists the farms that the sync removed from the store, or is null when none went.
        /// </summary>
        public async Task<SyncResult<List<FarmAccess>>> SynchronizeAsync(ServerDataSyncInfo syncInfo = null)
        {
            var result = new SyncResult<List<FarmAccess>>() { ResultCode = SyncResultCode.Success };
            try
            {
                // Farms are read before any change so that farms removed by the sync can be found
                // by comparing ids afterwards.
                var farmsBefore = GetFarms();
                using (var syncDb = _database.GetSyncDatabase())
                {
                    var sysSyncPoints = syncDb.Query<SysSyncPoint>("select * from SysSyncPoint where syn_type = 'T'");

                    // Every table's pre-sync finishes before any upload starts, and every upload
                    // before any delete upload.
                    foreach (var synchronizer in _synchronizers)
                        synchronizer.PreSynchronize(syncDb, sysSyncPoints);

                    foreach (var synchronizer in _synchronizers)
                    {
                        var count = await synchronizer.SynchronizeUploadAsync(syncDb, sysSyncPoints);
                        if (syncInfo != null)
                            syncInfo.AddClientSyncCount(count);
                    }

                    foreach (var synchronizer in _synchronizers)
                    {
                        var count = await synchronizer.SynchronizeUploadDeleteAsync(syncDb, sysSyncPoints);
                        if (syncInfo != null)
                            syncInfo.AddClientSyncCount(count);
                    }

                    // The server lists the tables changed after the oldest point of this run's
                    // tables; a table without a point asks for everything.
                    var points = _synchronizers.Select(x => sysSyncPoints.FirstOrDefault(y => y.syn_table == x.GetTypeName)).ToList();
                    // For example, points with row versions 500 and 300 send 300.
                    var lowest = points.Any(x => x == null)
                        ? new byte[8]
                        : points.Select(x => x.syn_row_version).OrderBy(x => x.ToInt64()).First();
                    var serverSyncPoints = await _syncPointReader(lowest);

                    foreach (var synchronizer in _synchronizers)
                    {
                        var local = sysSyncPoints.FirstOrDefault(x => x.syn_table == synchronizer.GetTypeName);
                        var localVersion = local != null ? local.syn_row_version : new byte[8];
                        var server = serverSyncPoints.FirstOrDefault(x => x.table_name == synchronizer.GetTypeName);
                        // A table with no change keeps its row version but takes this sync's time.
                        if (local != null && (server == null || SysRowUtility.ToInt64(server.sys_row_version) <= SysRowUtility.ToInt64(localVersion)))
                        {
                            syncDb.Execute("update SysSyncPoint set syn_date = ? where syn_id = ?", DateTime.UtcNow, local.syn_id);
                            continue;
                        }

                        // Server deletes since the local row version are applied before the
                        // download, and their count is added to the download count.
                        var serverDeletes = await _deleteReaders[synchronizer](localVersion);
                        var deleteCount = synchronizer.CompleteSynchronizeDownloadDelete(syncDb, sysSyncPoints, serverDeletes);
                        var download = await synchronizer.DownloadAsync(sysSyncPoints);
                        var count = synchronizer.CompleteSynchronizeDownload(syncDb, sysSyncPoints, download);
                        count.DeleteCount += deleteCount.DeleteCount;
                        if (syncInfo != null)
                        {
                            syncInfo.AddServerSyncCount(count);
                            syncInfo.UpdateRowVersion(SysRowUtility.MaxRowVersion(syncInfo.row_version, download.SysRowVersion));
                        }
                    }
                }

                // Farms are compared by frm_id only; the returned FarmAccess entries are the ones
                // read before the sync.
                var farmsAfter = GetFarms().Select(x => x.frm_id).ToList();
                var lost = farmsBefore.Where(x => !farmsAfter.Contains(x.frm_id)).ToList();
                if (lost.Count > 0)
                    result.Value = lost;
            }
            catch (Exception ex)
            {
                result.ResultCode = SyncResultCode.Error;
                result.ErrorMessage = ex.Message + "\r\n" + ex.StackTrace;
            }
            return result;
        }

        private List<FarmAccess> GetFarms()
        {
            // frm_cmp_id is aliased to cmp_id so the column maps onto FarmAccess.
            return _database.Query<FarmAccess>("select frm_id, frm_cmp_id as cmp_id from FarmMaster order by frm_id");
        }

        /// <summary>
        /// The time of the last table sync and the number of local changes to synced tables not
        /// yet sent.
        /// </summary>
        public static SyncStatus GetSyncStatus(IDatabase database)
        {
            TablesInitializer.Initialize();
            // An event counts only when evt_table equals the class name of a registered type. All
            // events are loaded and then filtered in memory.
            var synced = Tables.GetTypes().Select(x => x.Name).ToList();
            var status = new SyncStatus();
            var points = database.Query<SysSyncPoint>("select * from SysSyncPoint where syn_type = 'T'");
            // With no table sync points, LastSyncDateTime keeps its default.
            if (points.Count > 0)
                status.LastSyncDateTime = points.Max(x => x.syn_date);
            status.CurrentChangeCount = database.Query<SysDataEvent>("select * from SysDataEvent").Count(x => synced.Contains(x.evt_table));
            return status;
        }
    }
}
