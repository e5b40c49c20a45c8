/*
 * Uploads contact pictures that are queued in SysFileEvent. UploadFilesAsync joins queue rows to
 * FarmContact, newest first, and groups them into batches of two. Each batch is handed to
 * UploadAsync, which starts both uploads together and waits for both before the next batch begins.
 * UploadFileAsync posts one file as multipart to ContactImage/{FarmId}/{Id}. On success it removes
 * the queue row, renames the local file after the contact id and records that name on the contact.
 * Per-file FileSyncCount results are summed upward into one total.
 */
using System.Threading.Tasks;
using Mitevex.Core.DataModel;
using System;
using System.Net.Http;
using PCLStorage;
using System.Linq;
using System.Collections.Generic;
using CalraTro.Infrastructure;
using CalraTro.Models;
using FileAccess = PCLStorage.FileAccess;
using Path = System.IO.Path;

namespace CalraTro
{
    public class ContactImageUploader : CalraTro.FileUploader
    {
        public ContactImageUploader(IDatabase db, HttpMessageInvoker client, string basePath) : base(db, client, basePath)
        {
        }

        /// <summary>
        /// Counts every queue row, including rows with no matching FarmContact; the inner join in
        /// UploadFilesAsync never uploads those rows.
        /// </summary>
        public override int GetPendingUploadCount()
        {
            return _db.ExecuteScalar<int>("select ifnull(count(*), 0) from SysFileEvent");
        }

        public override string FileType
        {
            get { return "contact"; }
        }

        public override async Task<FileSyncCount> UploadFilesAsync(IProgress<int> progress)
        {
            var count = new FileSyncCount();

            var batchOperations = _db.Query<FileInfo>(@"select fcn_frm_id as FarmId, sfe_file as FileName, 'image' as Type, fcn_id as Id, sfe_sys_row_id as SysRowId
                    from SysFileEvent 
                    inner join FarmContact on sfe_sys_row_id = sys_row_id
					order by sfe_id desc").Batch(2);

            foreach (var batch in batchOperations)
            {
                var c = await UploadAsync(batch, progress);
                count.Add(c);
            }

            return count;
        }

        private async Task<FileSyncCount> UploadAsync(IEnumerable<FileInfo> files, IProgress<int> progress)
        {
            var tasks = new List<Task<FileSyncCount>>();

			foreach (var file in files)
			{
                var uri = string.Format("ContactImage/{0}/{1}", file.FarmId, file.Id);
				tasks.Add(UploadFileAsync(file, uri, progress));
			}

            // If any upload throws anything other than FileNotFoundException, the exception
            // surfaces here. That batch's counts are lost and later batches do not run.
            await Task.WhenAll(tasks.ToArray());

			var count = new FileSyncCount();

			foreach (var task in tasks)
			{
                count.Add(task.Result);
			}

            return count;
        }

        private async Task<FileSyncCount> UploadFileAsync(FileInfo fileInfo, string uri, IProgress<int> progress)
        {            
            var count = new FileSyncCount();


            // Files are looked up in basePath/<FarmId>/contacts. If the folder comes back null, an
            // empty count is returned and the queue row stays, so it is tried again on a later
            // run.
            var folder = await FileSystem.Current.GetFolderFromPathAsync(Path.Combine(_basePath, fileInfo.FarmId.ToString(), "contacts"));            

            if (folder != null)
            {
                var request = new HttpRequestMessage(HttpMethod.Post, uri);
                using (request)
                {
                    var content = new MultipartFormDataContent();
                    request.Content = content;
                    // Only the file-name part of the stored path is used, so any directory in
                    // sfe_file is ignored.
                    var filename = Path.GetFileName(fileInfo.FileName);

                    try
                    {
                        var f = await folder.GetFileAsync(filename);

                        if (f != null)
                        {
                            var fileContent = false;
                            long fileLength;

                            using (var stream = await f.OpenAsync(FileAccess.Read))
                            {
                                content.Add(new StreamContent(stream), "file", filename);
                                fileLength = stream.Length;

                                // The request is sent while the stream is still open, because
                                // StreamContent reads the file during the send.
                                var response = await _client.SendAsync(request, System.Threading.CancellationToken.None);
                                using (response)
                                {
                                    fileContent = response.IsSuccessStatusCode;
                                }
                            }

                            // On a non-success status nothing changes: the queue row remains, the
                            // file keeps its name, and the count stays zero.
                            if (fileContent == true)
                            {
                                count.Size = fileLength;
                                count.SucceededCount = 1;
                                count.FileName = fileInfo.FileName;

                                _db.Execute("delete from SysFileEvent where sfe_sys_row_id = ?", fileInfo.SysRowId);                                   
                                // Example: contact Id 42 with file IMG_7.jpg is renamed to 42.jpg,
                                // replacing any existing 42.jpg in the folder.
                                filename =  fileInfo.Id.Value + Path.GetExtension(filename);
                                await f.RenameAsync(filename, NameCollisionOption.ReplaceExisting);

                                _db.Execute("update FarmContact set fcn_picture = ? where sys_row_id = ?", filename, fileInfo.SysRowId);

                                if (progress != null)
                                {
                                    progress.Report(1);
                                }
                            }
                        }
                    }
                    catch (System.IO.FileNotFoundException)
                    {
                        // If the file is missing, the queue row is dropped without an upload, so
                        // it is not retried and nothing is counted.
                        _db.Execute("delete from SysFileEvent where sfe_sys_row_id = ?", fileInfo.SysRowId);
                    }
                }
            }		

            return count;
        }
    }
}
