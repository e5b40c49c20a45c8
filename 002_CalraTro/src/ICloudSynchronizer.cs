/*
 * Declares the cloud sync calls without implementing them. Two sign-in calls return an AccountInfo
 * result. Database and file sync accept optional progress reporting, GetSyncStatus is the one
 * synchronous query, and three calls are scoped by a farmId. Every call except GetAccessTokenAsync
 * and GetSyncStatus takes a token string.
 */
using System;
using System.Threading.Tasks;
using CalraTro.Models;

namespace CalraTro
{
    /// <summary>
    /// Sign-in, database and file sync and connected-farm sync of one user's store.
    /// </summary>
    public interface ICloudSynchronizer
    {
        Task<SyncResult<AccountInfo>> GetAccessTokenAsync(string username, string password);

        Task<SyncResult<AccountInfo>> ValidateAccessTokenAsync(string token);

        Task<SyncResult> InitializeDatabaseAsync(string token, IProgress<int> progress = null);

        /// <summary>
        /// With no tableGroup argument the whole set, All, is synced; FarmFiles narrows it.
        /// </summary>
        Task<SyncResult> SynchronizeDatabaseAsync(string token, SyncTableGroup tableGroup = SyncTableGroup.All);

        Task<SyncResult> SynchronizeFilesAsync(string token, IProgress<int> progress = null);

        Task<SyncResult> SynchronizeFilesUploadAsync(string token, IProgress<SyncFileProgress> progress = null);

        SyncStatus GetSyncStatus();

        Task<SyncResult> SynchronizeCFDataAsyncWithADSToken(string token, int farmId, bool imagerySync, IProgress<string> progress = null, bool forceCheck = false, bool forceUpdateStatus = false);

        Task<SyncResult> RefreshADSToken(string token, int farmId);

        Task<SyncResult> SynchronizeCFRealTimeDataAsync(string adstoken, string cftoken, int farmId);
    }
}
