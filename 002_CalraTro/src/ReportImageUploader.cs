/*
 * Uploads report images listed in FarmFile rows with a negative fil_id and a positive fil_ref_id.
 * UploadFilesAsync reads these rows in batches of two. UploadAsync starts both uploads of a batch
 * together and removes the local folder of each success once it is empty. UploadFileAsync posts
 * one file as multipart form data, and on success deletes its FarmFile and SysDataEvent rows and
 * the local file. Every per-file count is summed into one FileSyncCount.
 */
using Mitevex.Core.DataModel;
using CalraTro.Infrastructure;
using CalraTro.Models;
using FileInfo = CalraTro.Models.FileInfo;
using PCLStorage;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace CalraTro
{
    public class ReportImageUploader : FileUploader
    {
        public ReportImageUploader(IDatabase db, HttpMessageInvoker client, string basePath) : base(db, client, basePath) { }
        public override string FileType
        {
            get { return "report"; }
        }
        public override int GetPendingUploadCount()
        {
            // Uses the same filter as UploadFilesAsync, so the result equals the number of rows
            // still to upload.
            return _db.ExecuteScalar<int>(
                    @"select ifnull(count(*), 0)
                    from FarmFile
                    where fil_id < 0 and fil_ref_id > 0");
        }

        public override async Task<FileSyncCount> UploadFilesAsync(IProgress<int> progress = null)
        {
            var syncCount = new FileSyncCount();

            // CropYear is fixed at 0 and Type at 'image' because both become URI segments.
            // Descending fil_id on negative ids puts -1 before -5. Batch(2) limits concurrent
            // uploads to two.
            var files = _db.Query<FileInfo>(
                   @"select fil_frm_id as FarmId, fil_fld_id as FieldId, 0 as CropYear, fil_filename as FileName, 'image' as Type, fil_ref_id as Id, fil_description as Description, sys_row_id as SysRowId
                    from FarmFile
                   where fil_id < 0 and fil_ref_id > 0
                   order by fil_id desc").Batch(2);
             
            foreach (var batchedFiles in files)
            {
                var count = await UploadAsync(batchedFiles, progress);
                syncCount.Add(count);
            }
            return syncCount;
        }

        private async Task<FileSyncCount> UploadAsync(System.Collections.Generic.IEnumerable<FileInfo> files, System.IProgress<int> progress)
        {
            var tasks = new System.Collections.Generic.List<Task<FileSyncCount>>();
            foreach(var fileInfo in files)
            {
                // Farm 7, field 3 and ref 12 give "File/7/0/3/image/12". Id always has a value
                // here because the query keeps only fil_ref_id > 0.
                string uri = string.Format("File/{0}/{1}/{2}/{3}/{4}", fileInfo.FarmId, fileInfo.CropYear, fileInfo.FieldId, fileInfo.Type, fileInfo.Id.Value);
                tasks.Add(UploadFileAsync(fileInfo, uri, progress));
            }

            // Every upload in the batch completes first, so the awaits in the loop below return
            // finished results.
            await Task.WhenAll(tasks.ToArray());

            var syncCount = new FileSyncCount();
            foreach(var task in tasks)
            {
                var count = await task;

                if (count.SucceededCount > 0)
                {
                    // The result carries only the file name, so the name is used to find its
                    // FileInfo. By this point the file has already been deleted, which lets the
                    // folder be empty.
                    var file = files.FirstOrDefault(x => x.FileName == count.FileName);
                    await RemoveEmptyFolder(file);
                }
                syncCount.Add(count);
            }

            return syncCount;
        }

        private async Task<FileSyncCount> UploadFileAsync(FileInfo fileInfo, string uri, IProgress<int> progress)
        {
            var syncCount = new FileSyncCount();

            var folder = GetFolderPath(fileInfo);

            // When the folder is missing, an empty count is returned and the rows stay pending.
            var folderObject =  await FileSystem.Current.GetFolderFromPathAsync(folder);
            if(folderObject != null)
            {
                using (var request = new HttpRequestMessage(HttpMethod.Post, uri))
                {
                    var multiFile = new MultipartFormDataContent();
                    request.Content = multiFile;

                    var fileName = Path.GetFileName(fileInfo.FileName);

                    try
                    {
                        var imageFile = await folderObject.GetFileAsync(fileName);
                        if(imageFile != null)
                        {
                            bool isSuccess = false;
                            long size = 0;

                            using (var stream = await imageFile.OpenAsync(PCLStorage.FileAccess.Read))
                            {
                                multiFile.Add(new StreamContent(stream), "file", fileName);
                                
                                // The size is taken from the open stream before sending, so it can
                                // be reported after the stream is closed.
                                size = stream.Length;
                                
                                if (!string.IsNullOrEmpty(fileInfo.Description))
                                {
                                    // The description goes as a separate "file_comment" part, and
                                    // only when it is non-empty.
                                    multiFile.Add(new StringContent(fileInfo.Description), "file_comment", fileName);
                                }

                                // The send happens inside the stream's using block because
                                // StreamContent reads the stream while the request is sent.
                                using (var response = await _client.SendAsync(request, System.Threading.CancellationToken.None))
                                {
                                    isSuccess = response.IsSuccessStatusCode;
                                }
                            }

                            // On a failed status nothing is deleted, so the row is still pending
                            // next time and the count stays zero.
                            if (isSuccess)
                            {
                                syncCount.Size = size;
                                syncCount.SucceededCount = 1;
                                syncCount.FileName = fileInfo.FileName;

                                // Removing both rows by sys_row_id takes the file out of the
                                // pending query before the local copy is deleted.
                                _db.Execute("delete from FarmFile where sys_row_id = ?", fileInfo.SysRowId);
                                _db.Execute("delete from SysDataEvent where evt_sys_row_id = ?", fileInfo.SysRowId);

                                await imageFile.DeleteAsync();

                                if (progress != null)
                                {
                                    // One is reported per uploaded file, so the caller accumulates
                                    // the progress values.
                                    progress.Report(1);
                                }
                            }
                        }
                    }
                    catch (FileNotFoundException)
                    {
                        // A local file that is gone has its rows dropped without upload, so it is
                        // not selected again. It is not counted as a success.
                        _db.Execute("delete from FarmFile where sys_row_id = ?", fileInfo.SysRowId);
                        _db.Execute("delete from SysDataEvent where evt_sys_row_id = ?", fileInfo.SysRowId);
                    }
                }
            }
            return syncCount;
        }     
    }
}
