/*
 * Base for downloaders that count pending files and fetch them for a sync point; subclasses supply
 * the query and URL and call DownloadFileAsync once per file. That method sends a GET through the
 * shared HttpMessageInvoker. A successful body is written to basePath/farm id/sub folder/file
 * name, replacing any existing file, and the method returns a FileSyncCount describing that one
 * file.
 */
using System;
using System.Net.Http;
using System.Net.Http;
using System.Threading.Tasks;
using System.IO;

using PCLStorage;
using ModernHttpClient;
using Mitevex.Core.DataModel;

using CalraTro.Models;
using FileInfo = CalraTro.Models.FileInfo;

namespace CalraTro
{
    public abstract class FileDownloader : IFileDownloader
    {
        protected IDatabase _db;
        protected HttpMessageInvoker _client;

        protected string _basePath;

        public abstract string FileType { get; }

        public abstract int GetPendingDownloadCount(SysSyncPoint sysSyncPoint);

        public abstract Task<FileSyncCount> DownloadFilesAsync(SysSyncPoint sysSyncPoint, IProgress<int> progress);

        public FileDownloader(IDatabase db, HttpMessageInvoker client, string basePath)
        {
            _db = db;
            _client = client;
            _basePath = basePath;
        }

        /// <summary>
        /// Returns counts for exactly one file: success, not found (404) or error (any other
        /// non-success status). Exceptions from sending, the file system or copying are not caught
        /// and reach the caller.
        /// </summary>
        protected async Task<FileSyncCount> DownloadFileAsync(FileInfo fileInfo, string uri, 
            string fileName, string subFolder, IProgress<int> progress)
        {
            var fileSyncCount = new FileSyncCount();

            using (var req = new HttpRequestMessage(HttpMethod.Get, uri))
            using (var res = await _client.SendAsync(req, System.Threading.CancellationToken.None))
            {
                if (res.IsSuccessStatusCode)
                {

                    // Reading the body starts here so it can run while the folder and file are
                    // prepared.
                    var webStreamTask = res.Content.ReadAsStreamAsync();

                    var folder = await FileSystem.Current.GetFolderFromPathAsync(_basePath);

                    // Example: farm 12 with sub folder geo_cache and file a.png gives
                    // basePath/12/geo_cache/a.png.
                    var folderPath = System.IO.Path.Combine(_basePath,
                    fileInfo.FarmId.ToString(), subFolder);

                    var existenceCheck = await folder.CheckExistsAsync(folderPath);
                    if (existenceCheck == ExistenceCheckResult.NotFound)
                    {
                        await folder.CreateFolderAsync(folderPath, CreationCollisionOption.OpenIfExists);
                    }

                    var tempFile = System.IO.Path.Combine(
                    folderPath, fileName);

                    var file = await folder.CreateFileAsync(tempFile,
                    CreationCollisionOption.ReplaceExisting);

                    using (var localStream = await file.OpenAsync(PCLStorage.FileAccess.ReadAndWrite))
                    {
                        using (var webStream = await webStreamTask)
                        {
                            fileSyncCount.Size = webStream.Length;
                            fileSyncCount.SucceededCount = 1;
                            await webStream.CopyToAsync(localStream);
                        }
                    }
                    
                }
                else
                {
                    if (res.StatusCode == System.Net.HttpStatusCode.NotFound)
                    {
                        fileSyncCount.NotFoundCount = 1;
                    }
                    else
                    {
                        fileSyncCount.ErrorCount = 1;
                    }
                }

                // The row version and one progress step are recorded whatever the status, so a 404
                // or an error still advances progress; a null progress is skipped.
                fileSyncCount.RowVersion = fileInfo.SysRowVersion;
                if (progress != null)
                    progress.Report(1);
            }

            return fileSyncCount;
        }
    }
}
