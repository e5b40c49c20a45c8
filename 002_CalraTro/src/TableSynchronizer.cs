/*
 * Keeps a local table of T in step with a remote service, driven by SysDataEvent rows recorded for
 * that table and by a SysSyncPoint that stores the server row version reached so far. Rows with
 * local events are pushed up first, as adds, updates and deletes. Server-side deletions and rows
 * changed since the stored version are then applied locally. Finally the sync point is written
 * back. A negative Table.Id marks a row the server has not accepted yet: it is added rather than
 * updated, and its local copy is swapped for the server's, with Table.LinkedUpdates statements run
 * against the old and new rows.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Mitevex.Core.DataModel;
using CalraTro.Models;
using PCLStorage;

namespace CalraTro
{
    /// <summary>
    /// T needs a parameterless constructor because CompleteSynchronizeDownloadDelete builds probe
    /// objects that carry only sys_row_id.
    /// </summary>
    public class TableSynchronizer<T> : ISynchronizer
        where T : IDataModel, new()
    {
        /// <summary>
        /// Static fields in a generic class are separate for each T, so each closed type holds its
        /// own name. That name is used to filter evt_table, to key syn_table and as the table name
        /// in Clear.
        /// </summary>
        protected static string TypeName = typeof(T).Name;
        protected IServiceClient<T> Client;
        /// <summary>
        /// Used by GetEntries and by the parameterless DownloadAsync; the other methods work on the
        /// ISyncDatabase they are passed.
        /// </summary>
        protected IDatabase Db;
        protected Table<T> Table;

        public TableSynchronizer(Table<T> table, IServiceClient<T> client, IDatabase db)
        {
            Client = client;
            Table = table;
            Db = db;
        }

        public String GetTypeName
        {
            get { return TypeName; }
        }

        /// <summary>
        /// The base version does no work and returns 0; subclasses can override it to add
        /// preparation.
        /// </summary>
        public virtual int PreSynchronize(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints)
        {
            return 0;
        }

        /// <summary>
        /// Loads every event for this table, of any type, and the rows they point at. Only those
        /// rows go through the add/update path. Counts stay zero when there are no events.
        /// </summary>
        public virtual async Task<DataSyncCount> SynchronizeUploadAsync(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints)
        {
            var dsc = new DataSyncCount();
            var ticks = new Stopwatch();
            ticks.Start();

            var events = GetDataEvents(database);
            if (events.Count > 0)
            {
                var entries = GetEntries(events);

                ticks.Restart();

                dsc = await SyncInsertUpdatesToServer(database, entries, events);
            }
            return dsc;
        }

        /// <summary>
        /// Reads the same event list as the upload, but only events of type "D" are sent, one
        /// request per event.
        /// </summary>
        public virtual async Task<DataSyncCount> SynchronizeUploadDeleteAsync(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints)
        {
            var dsc = new DataSyncCount();
            var ticks = new Stopwatch();
            ticks.Start();
            var events = GetDataEvents(database);
            if (events.Count > 0)
            {
                var entries = GetEntries(events);
                ticks.Restart();

                dsc = await SyncDeletesToServer(database, entries, events);
            }
            return dsc;
        }

        /// <summary>
        /// Each server delete is matched through Table.Match on a probe holding only its
        /// sys_row_id. Ids with no local row are skipped and not counted, so a repeated id is
        /// counted at most once.
        /// </summary>
        public virtual DataSyncCount CompleteSynchronizeDownloadDelete(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints, List<ServerSyncDelete> serverSyncDeletes)
        {
            var dsc = new DataSyncCount();
            foreach (var item in serverSyncDeletes)
            {
                var match = new T
                {
                    sys_row_id = item.sys_row_id
                };
                var entity = database.Find<T>(Table.Match(match));
                if (entity != null)
                {
                    database.Delete(entity);
                    dsc.DeleteCount++;
                }
            }

            return dsc;
        }

        /// <summary>
        /// The delete-list request starts before the uploads, so it runs alongside them and uses
        /// the row version from before this run. The steps then run in order: uploads, upload
        /// deletes, server deletes, merge of changed entries, and sync point update.
        /// </summary>
        public virtual async Task SynchronizeAsync(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints)
        {
            var lastSyncPoint = GetLastSyncPoint(sysSyncPoints);
            var serverSyncDeletesTask = Client.GetServerSyncDeletesAsync(lastSyncPoint.syn_row_version);
            await SynchronizeUploadAsync(database, sysSyncPoints);
            await SynchronizeUploadDeleteAsync(database, sysSyncPoints);
            var serverSyncDeletes = await serverSyncDeletesTask;
            CompleteSynchronizeDownloadDelete(database, sysSyncPoints, serverSyncDeletes);
            var result = await Client.GetEntriesAsync(lastSyncPoint.syn_row_version);
            Sync(database, result.Items);
            UpdateSyncPoint(database, lastSyncPoint, result);
        }

        public virtual async Task DownloadAsync()
        {
            // An empty list makes GetLastSyncPoint create a fresh point for this table, so the
            // download is not limited by any stored point.
            var result = await DownloadAsync(new List<SysSyncPoint>());
            using (var syncDb = Db.GetSyncDatabase())
            {
                // The insert and the sync point write share one transaction, so they are committed
                // together.
                syncDb.BeginTransaction();
                var count = CompleteDownload(syncDb, new List<SysSyncPoint>(), result);
                syncDb.Commit();
            }
        }

        public virtual async Task<GetEntitiesResult<IDataModel>> DownloadAsync(List<SysSyncPoint> sysSyncPoints)
        {
            SysSyncPoint sysSyncPoint = GetLastSyncPoint(sysSyncPoints);
            GetEntitiesResult<T> result = await Client.GetEntriesAsync(sysSyncPoint.syn_row_version);
            // Items are cast to IDataModel so callers can handle results from synchronizers of
            // different types the same way.
            return new GetEntitiesResult<IDataModel>(result.Items.Cast<IDataModel>().ToList(), result.SysRowVersion, result.TypeName);
        }

        public virtual DataSyncCount CompleteDownload(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints, GetEntitiesResult<IDataModel> result, IProgress<int> progress = null)
        {
            try
            {
                var dsc = new DataSyncCount();
                var sysSyncPoint = GetLastSyncPoint(sysSyncPoints);
                var ticks = new Stopwatch();
                ticks.Start();

                // Inserts every item without matching it against existing rows, unlike
                // CompleteSynchronizeDownload, which merges through Sync.
                database.InsertAll(result.Items);
                dsc.InsertCount += result.Items.Count;
                ticks.Restart();

                UpdateSyncPoint(database, sysSyncPoint, result.SysRowVersion, result.FarmId);
                ticks.Restart();
                return dsc;
            }
            finally
            {
                // Progress is reported once per call, from finally, so it also fires when the
                // insert throws.
                if (progress != null)
                    progress.Report(1);
            }
        }

        public virtual DataSyncCount CompleteSynchronizeDownload(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints, GetEntitiesResult<IDataModel> result, IProgress<int> progress = null)
        {
            try
            {
                var sysSyncPoint = GetLastSyncPoint(sysSyncPoints);
                var ticks = new Stopwatch();
                ticks.Start();

                var dsc = Sync(database, result.Items);
                ticks.Restart();

                UpdateSyncPoint(database, sysSyncPoint, result.SysRowVersion, result.FarmId);
                return dsc;
            }
            finally
            {
                if (progress != null)
                    progress.Report(1);
            }
        }

        public virtual void Clear(ISyncDatabase database)
        {
            // The table name is built from the type name, so this relies on the table being named
            // after T.
            database.Execute("delete from " + GetTypeName);
        }

        private async Task<DataSyncCount> SyncInsertUpdatesToServer(ISyncDatabase database, List<T> localEntries, List<SysDataEvent> events)
        {
            var dsc = new DataSyncCount();
            foreach (var localEntry in localEntries)
            {
                if (Table.Id(localEntry) < 0)
                {
                    // On a failed add nothing local changes and the events stay, so the row is
                    // sent again on the next upload.
                    var addResult = await Client.AddEntryAsync(localEntry);
                    if (addResult.IsSuccesStatusCode)
                    {
                        // The server copy carries its own id, so the temporary row is removed and
                        // the server copy inserted instead of updated. LinkedUpdates get both
                        // versions so their statements can refer to the old and new rows.
                        database.Delete(localEntry);
                        database.Insert(addResult.Item);

                        foreach (var linkedUpdate in Table.LinkedUpdates)
                        {
                            database.Execute(linkedUpdate(localEntry, addResult.Item));
                        }

                        database.Execute("delete from SysDataEvent where evt_sys_row_id = ?", addResult.Item.sys_row_id);
                        // Remove possible wrong delete event
                        database.Execute("delete from SysDataEvent where evt_sys_row_id = ?", localEntry.sys_row_id);

                        dsc.InsertCount++;
                    }
                }
                else
                {
                    var updateResult = await Client.UpdateEntryAsync(localEntry);
                    if (updateResult.IsSuccesStatusCode)
                    {
                        // Storing the server's row version keeps the local copy at the version the
                        // server now holds.
                        localEntry.sys_row_version = updateResult.SysRowVersion;
                        database.Update(localEntry);
                        database.Execute("delete from SysDataEvent where evt_sys_row_id = ?", updateResult.SysRowId);
                        dsc.UpdateCount++;
                    }
                    else
                    {
                        // Undo Nogo
                        database.Execute("delete from SysDataEvent where evt_type = 'U' and evt_sys_row_id = ?", updateResult.SysRowId);
                    }
                }
            }
            return dsc;
        }

        private async Task<DataSyncCount> SyncDeletesToServer(ISyncDatabase database, List<T> localEntries, List<SysDataEvent> events)
        {
            var dsc = new DataSyncCount();
            // The event is removed and counted whatever the server answers; deleteResult is not
            // inspected.
            foreach (var dataEvent in events.Where(x => x.evt_type == "D"))
            {
                var deleteResult = await Client.DeleteEntryAsync(dataEvent.evt_sys_row_id);
                database.Execute("delete from SysDataEvent where evt_sys_row_id = ?", dataEvent.evt_sys_row_id);
                dsc.DeleteCount++;
            }
            return dsc;
        }

        private List<SysDataEvent> GetDataEvents(ISyncDatabase database)
        {
            // Returns events of every type for this table. Callers split them into add/update and
            // delete work.
            return database.Table<SysDataEvent>().Where(x => x.evt_table == TypeName).ToList();
        }

        private List<T> GetEntries(List<SysDataEvent> events)
        {
            // Reads the whole table through Db into memory and keeps only rows whose sys_row_id
            // appears in an event. Rows already deleted locally are missing from the result.
            return Db.Table<T>().ToList().Where(x => events.Select(y => y.evt_sys_row_id).Contains(x.sys_row_id)).ToList();
        }

        public DataSyncCount Sync(ISyncDatabase database, List<T> entries)
        {
            // Widens the typed list so both overloads share one merge path.
            var castList = entries.Cast<IDataModel>().ToList();
            return Sync(database, castList);
        }

        /// <summary>
        /// Each item is cast to T, so an entry of another model type throws. Example: three
        /// entries, one with no local match, one matching a local row whose Table.Id is negative,
        /// and one matching a row whose Table.Id is 12. This gives InsertCount 1 and UpdateCount 2:
        /// the negative row is replaced through LinkedUpdates, delete and insert, and the row with
        /// id 12 is overwritten by Update.
        /// </summary>
        public DataSyncCount Sync(ISyncDatabase database, List<IDataModel> entries)
        {
            var dsc = new DataSyncCount();
            var newEntries = new List<T>();

            foreach (var iitem in entries)
            {
                var item = (T)iitem;

                var entity = database.Find<T>(Table.Match(item));
                if (entity == null)
                {
                    newEntries.Add(item);
                    dsc.InsertCount++;
                }
                else
                {
                    if (Table.Id(entity) < 0)
                    {
                        foreach (var update in Table.LinkedUpdates)
                        {
                            database.Execute(update(entity, item));
                        }
                        database.Delete(entity);
                        database.Insert(item);
                    }
                    else
                    {
                        database.Update(item);
                    }
                    dsc.UpdateCount++;
                }
            }

            if (newEntries.Any())
            {
                // New rows are gathered during the loop and inserted in one batch after it.
                database.InsertAll(newEntries);
            }

            return dsc;
        }

        /// <summary>
        /// Finds this table's point by syn_table. If there is none, it creates one and appends it
        /// to the list, so later calls with the same list get the same object. With a null list,
        /// every call returns a new, unshared point.
        /// </summary>
        protected SysSyncPoint GetLastSyncPoint(List<SysSyncPoint> sysSyncPoints)
        {
            SysSyncPoint sysSyncPoint = null;
            if (sysSyncPoints != null)
            {
                sysSyncPoint = sysSyncPoints.FirstOrDefault(x => x.syn_table == TypeName);
            }
            if (sysSyncPoint == null)
            {
                sysSyncPoint = new SysSyncPoint
                {
                    syn_table = TypeName,
                    syn_type = "T",
                    syn_date = DateTime.UtcNow,
                    syn_row_version = new byte[8]
                };
                if (sysSyncPoints != null)
                    sysSyncPoints.Add(sysSyncPoint);
            }
            return sysSyncPoint;
        }

        /// <summary>
        /// Convenience overload for a typed server result.
        /// </summary>
        protected void UpdateSyncPoint(ISyncDatabase database, SysSyncPoint sysSyncPoint, GetEntitiesResult<T> result)
        {
            UpdateSyncPoint(database, sysSyncPoint, result.SysRowVersion, result.FarmId);
        }

        protected void UpdateSyncPoint(ISyncDatabase database, SysSyncPoint sysSyncPoint, byte[] rowVersion, int? farmId)
        {
            sysSyncPoint.syn_date = DateTime.UtcNow;
            sysSyncPoint.syn_row_version = rowVersion;
            // A null farmId leaves the stored syn_frm_id as it was.
            if (farmId != null)
                sysSyncPoint.syn_frm_id = farmId.Value;
            // A syn_id of 0 means the point has never been stored, so it is inserted. Otherwise
            // the row version and date are written back, and the farm id change stays in memory.
            if (sysSyncPoint.syn_id == 0)
            {
                database.Insert(sysSyncPoint);
            }
            else
            {
                database.Execute("update SysSyncPoint set syn_row_version = ?, syn_date = ? where syn_id = ?", sysSyncPoint.syn_row_version, sysSyncPoint.syn_date, sysSyncPoint.syn_id);
            }
        }
    }
}
