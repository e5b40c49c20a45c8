/*
 * Declares the per-table steps of a sync. Every method except Clear takes the SysSyncPoint list,
 * and the steps that touch local data also take an ISyncDatabase. Uploads and upload deletes are
 * asynchronous. A download is split into an async fetch and synchronous Complete calls, which can
 * report int progress.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mitevex.Core.DataModel;
using CalraTro.Models;

namespace CalraTro
{
    /// <summary>
    /// The sync steps of one table, driven in turn by the DatabaseSynchronizer.
    /// </summary>
    public interface ISynchronizer
    {
        String GetTypeName { get; }

        int PreSynchronize(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints);

        Task<DataSyncCount> SynchronizeUploadAsync(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints);

        Task<DataSyncCount> SynchronizeUploadDeleteAsync(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints);

        DataSyncCount CompleteSynchronizeDownloadDelete(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints, List<ServerSyncDelete> serverSyncDeletes);

        /// <summary>
        /// DownloadAsync is the only step with no database argument. It returns the same result
        /// type that CompleteDownload and CompleteSynchronizeDownload accept.
        /// </summary>
        Task<GetEntitiesResult<IDataModel>> DownloadAsync(List<SysSyncPoint> sysSyncPoints);

        DataSyncCount CompleteDownload(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints, GetEntitiesResult<IDataModel> result, IProgress<int> progress = null);

        DataSyncCount CompleteSynchronizeDownload(ISyncDatabase database, List<SysSyncPoint> sysSyncPoints, GetEntitiesResult<IDataModel> result, IProgress<int> progress = null);

        void Clear(ISyncDatabase database);
    }
}
