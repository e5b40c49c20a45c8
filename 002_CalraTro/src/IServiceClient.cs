/*
 * Declares the per-table service calls for one IDataModel type T. Three reads, each keyed by a
 * rowVersion byte array, return entries, server sync points or server deletes. Three writes each
 * handle a single item, and delete takes only a Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Mitevex.Core.DataModel;
using CalraTro.Models;

namespace CalraTro
{
    /// <summary>
    /// Exchanges the entries of one table with the service.
    /// </summary>
    public interface IServiceClient<T> where T : IDataModel
    {
        Task<GetEntitiesResult<T>> GetEntriesAsync(byte[] rowVersion);

        Task<UpdateEntityResult> UpdateEntryAsync(T item);

        Task<AddEntityResult<T>> AddEntryAsync(T item);

        Task<DeleteEntityResult> DeleteEntryAsync(Guid sysRowId);

        Task<List<ServerSyncPoint>> GetServerSyncPointAsync(byte[] rowVersion);

        Task<List<ServerSyncDelete>> GetServerSyncDeletesAsync(byte[] rowVersion);
    }
}
