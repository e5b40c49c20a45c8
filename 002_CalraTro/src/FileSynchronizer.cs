/*
 * Keeps local files in step with a server by running a set of file downloaders and uploaders for
 * each farm listed in the local FarmMaster table. Download progress is tracked per farm and file
 * type through SysSyncPoint rows of type 'F', each holding the last row version received.
 * Initialize must run first, since every other method reads the database, client, base path and
 * worker lists it sets. Removing a farm deletes both its folder under the base path and its sync
 * points.
 */
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;
using CalraTro.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SQLite;

namespace CalraTro
{
    public class FileSynchronizer
    {
        private IDatabase _db;
        private HttpMessageInvoker _client;
        private string _basePath;
        
        private List<IFileDownloader> _fileDownloaders;
        private List<IFileUploader> _fileUploaders;

        /// <summary>
        /// When a worker list is null, a default set is built: three downloaders and two uploaders,
        /// all sharing this database, client and base path. A supplied list, even an empty one,
        /// replaces the defaults.
        /// </summary>
        public void Initialize(IDatabase db, HttpMessageInvoker client, string basePath, IEnumerable<IFileDownloader> fileDownloaders = null, IEnumerable<IFileUploader> fileUploaders = null)
        {
            _db = db;
            _client = client;
            _basePath = basePath;

            _fileDownloaders = new List<IFileDownloader>();
            if (fileDownloaders == null)
            {
                _fileDownloaders.Add(new ContactImageDownloader(db, _client, basePath));
                _fileDownloaders.Add(new BoundaryImageDownloader(db, _client, basePath));
                _fileDownloaders.Add(new BoundaryKmlDownloader(db, _client, basePath));
            }
            else
            {
                _fileDownloaders.AddRange(fileDownloaders);
            }

            _fileUploaders = new List<IFileUploader>();
            if (fileUploaders == null)
            {
                _fileUploaders.Add(new ReportImageUploader(db, _client, basePath));
                _fileUploaders.Add(new ContactImageUploader(_db, _client, _basePath));
            }
            else
            {
                _fileUploaders.AddRange(fileUploaders);
            }
        }

        /// <summary>
        /// Sync points are read once, and each farm is paired with each downloader. A missing point
        /// is counted from a fresh in-memory point that is not stored.
        /// </summary>
        public int GetPendingSynchronizeDownloadCount()
        {
            var totalFileCount = 0;
            var syncPoints = GetSysSyncPoints();

            foreach (var farm in this.GetLocalFarmAcessList())
            {
                foreach (var downloader in _fileDownloaders)
                {                   
                    totalFileCount += downloader.GetPendingDownloadCount(GetLastSyncPoint(syncPoints, downloader.FileType, farm.frm_id));
                }
            }            
            return totalFileCount;
        }

        /// <summary>
        /// Farms that have sync points but are no longer in FarmMaster are removed before any
        /// download starts.
        /// </summary>
        public async Task<FileSyncCount> SynchronizeDownloadAsync(IProgress<int> progress = null)
        {
			 var downloaded = new FileSyncCount();

            var synchFarmAccessList = this.GetLocalFarmAcessList();
            await this.CheckDeleteRemovedFarmsAsync(synchFarmAccessList);

            foreach (var farm in synchFarmAccessList)
            {
                foreach (var downloader in _fileDownloaders)
                {
                    FileSyncCount result = null;
                    // Each downloader is called in batches until one returns no results. Sync
                    // points are read again on every pass. After a point is first inserted, this
                    // reload picks up its new syn_id, so the next batch updates that row instead
                    // of inserting another.
                    do
                    {
                        var syncPoint = this.GetLastSyncPoint(this.GetSysSyncPoints(), downloader.FileType, farm.frm_id);
                        result = await downloader.DownloadFilesAsync(syncPoint, progress);
                        // The point only moves forward when a batch returned something. An empty
                        // batch ends the loop and leaves the stored version as it was.
                        if (result.ResultCount > 0)
                        {
                            // update last download version
                            this.UpdateSyncPoint(syncPoint, result.RowVersion);
                        }
                        downloaded.Add(result);
                    }
                    while (result.ResultCount > 0);
                }
            }

            return downloaded;
        }

        public int GetPendingSynchronizeUploadCount()
        {
            var totalFileCount = 0;
            foreach (var uploader in _fileUploaders)
            {
                totalFileCount += uploader.GetPendingUploadCount();
            }
            return totalFileCount;
        }

        /// <summary>
        /// Uploaders run one after another, each awaited before the next starts. Their counts are
        /// summed.
        /// </summary>
        public async Task<FileSyncCount> SynchronizeUploadAsync(IProgress<int> progress = null)
        {
            var uploaded = new FileSyncCount();

            foreach (var uploader in _fileUploaders)
            {
                var result = await uploader.UploadFilesAsync(progress);
                uploaded.Add(result);
            }
            return uploaded;
        }

        /// <summary>
        /// The folder holding the file is deleted only when it contains no files.
        /// </summary>
        public async Task RemoveEmptyFolder(FileInfo fileInfo)
        {
            var folderPath = this.GetFolderPath(fileInfo);            
            var itemFolder = await PCLStorage.FileSystem.Current.GetFolderFromPathAsync(folderPath);
            if (itemFolder != null)
            {
                var files = await itemFolder.GetFilesAsync();
                if (files.Count == 0)
                {
                    await itemFolder.DeleteAsync();
                }
            }
        }

        /// <summary>
        /// Moves a directory under the current base path by keeping everything from the root folder
        /// name onward. For example, with root name R, file "/x/R/5/a.jpg" and base path
        /// "/y/R/files", the folder "/x/R/5" becomes "R/5" and is joined to "/y/", giving "/y/R/5".
        /// A directory without the root name is returned unchanged.
        /// </summary>
        private string GetFolderPath(FileInfo fileInfo)
        {
            string folderPath = System.IO.Path.GetDirectoryName(fileInfo.FileName);
            var rootFolderIndex = folderPath.IndexOf(ViewModelBag.ROOT_FOLDER_NAME);
            if (rootFolderIndex != -1)
            {
                var localPath = folderPath.Substring(rootFolderIndex);
                folderPath = System.IO.Path.Combine(_basePath.Substring(0, _basePath.LastIndexOf(ViewModelBag.ROOT_FOLDER_NAME)), localPath);
            }
            return folderPath;
        }               

        private async Task CheckDeleteRemovedFarmsAsync(List<FarmAccess> farmAccessList)
        {
            var frmIdList = farmAccessList.Select(x => x.frm_id).ToList();
            // Only sync points that carry a farm id can mark a farm for removal.
            var syncFarms = this.GetSysSyncPoints().Where(x => x.syn_frm_id.HasValue);
            foreach (var syncFarm in syncFarms)
            {
                if (!frmIdList.Contains(syncFarm.syn_frm_id.Value))
                {
                    await this.RemoveFarmAsync(syncFarm.syn_frm_id.Value);
                }
            }
        }

        public async Task RemoveFarmsAsync(List<FarmAccess> removedfarmAccessList)
        {
            foreach (var farm in removedfarmAccessList)
            {
                await this.RemoveFarmAsync(farm.frm_id);
            }
        }

        /// <summary>
        /// Deleting the farm's 'F' sync points means a farm that comes back later downloads again
        /// from an empty row version.
        /// </summary>
        private async Task RemoveFarmAsync(int frmId)
        {
            var itemFolder = await PCLStorage.FileSystem.Current.GetFolderFromPathAsync(System.IO.Path.Combine(_basePath, frmId.ToString()));
            if (itemFolder != null)
            {
                await itemFolder.DeleteAsync();
            }
            _db.Execute("delete from SysSyncPoint where syn_type = 'F' and syn_frm_id = ?", frmId);
        }

        /// <summary>
        /// Points are matched on file type and farm id. When none matches, a new point is added to
        /// the passed list so later lookups in the same list find it. It has syn_id 0 and a zeroed
        /// eight-byte row version, and it exists only in memory until UpdateSyncPoint stores it.
        /// </summary>
        private SysSyncPoint GetLastSyncPoint(List<SysSyncPoint> sysSyncPoints, String fileType, Int32 frmId)
        {
            SysSyncPoint syncPoint = null;
            if (sysSyncPoints != null)
            {
                syncPoint = sysSyncPoints.FirstOrDefault(x => x.syn_table == fileType && x.syn_frm_id == frmId);
            }
            if (syncPoint == null)
            {
                syncPoint = new SysSyncPoint
                {
                    syn_table = fileType,
                    syn_type = "F",
                    syn_frm_id = frmId,
                    syn_date = DateTime.Now,
                    syn_row_version = new byte[8]
                };
                sysSyncPoints.Add(syncPoint);
            }
            return syncPoint;
        }

        private List<SysSyncPoint> GetSysSyncPoints()
        {
            return _db.Query<SysSyncPoint>("select * from SysSyncPoint where syn_type = 'F'");
        }

        private void UpdateSyncPoint(SysSyncPoint sysSyncPoint, byte[] rowVersion)
        {
            sysSyncPoint.syn_date = DateTime.UtcNow;
            sysSyncPoint.syn_row_version = rowVersion;
            // A syn_id of 0 marks a point that was built in memory and never saved, so it is
            // inserted. Any other id updates the existing row's version and date.
            if (sysSyncPoint.syn_id == 0)
            {
                _db.Execute("insert into SysSyncPoint(syn_type, syn_table, syn_date, syn_row_version, syn_frm_id) values (?, ?, ?, ?, ?)",
                    sysSyncPoint.syn_type, sysSyncPoint.syn_table, sysSyncPoint.syn_date, sysSyncPoint.syn_row_version, sysSyncPoint.syn_frm_id);
            }
            else
            {
                _db.Execute("update SysSyncPoint set syn_row_version = ?, syn_date = ? where syn_id = ?", sysSyncPoint.syn_row_version, sysSyncPoint.syn_date, sysSyncPoint.syn_id);
            }
        }

        private List<FarmAccess> GetLocalFarmAcessList()
        {
            // frm_cmp_id is aliased to cmp_id so the column maps onto FarmAccess. Ordering by
            // frm_id fixes the order in which farms are synced.
            return _db.Query<FarmAccess>("select frm_id, frm_cmp_id as cmp_id from FarmMaster order by frm_id").ToList();
        }
    }
}
