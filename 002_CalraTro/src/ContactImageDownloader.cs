/*
 * Counts and downloads images for farm contacts that have a picture and a row version above a sync
 * point's, within that point's farm. GetPendingDownloadCount counts every such row.
 * DownloadFilesAsync reads at most ten of them, lowest row version first, starts one download per
 * row at once and sums their counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Mitevex.Core.DataModel;
using CalraTro.Models;
using System.Net.Http;

namespace CalraTro
{
    public class ContactImageDownloader : FileDownloader
    {
        public ContactImageDownloader(IDatabase db, HttpMessageInvoker client, string basePath)         
            : base(db, client, basePath)
        {

        }


        public override string FileType { get { return "contact"; } }


        public override int GetPendingDownloadCount(SysSyncPoint sysSyncPoint)
        {
            // The filters match the query in DownloadFilesAsync, so this counts every matching
            // row, not just the next ten.
            return _db.ExecuteScalar<int>(@"select ifnull(count(*), 0)
                    from FarmContact
                   where fcn_picture is not null 
                     and sys_row_version > ?
                     and fcn_frm_id = ?",
                     sysSyncPoint.syn_row_version,
                     sysSyncPoint.syn_frm_id);
        }


        public override async Task<FileSyncCount> DownloadFilesAsync(SysSyncPoint sysSyncPoint, IProgress<int> progress)
        {
            // Do all farm contact images in parallel.
            var tasks = new List<Task<FileSyncCount>>();
         
            // Because of the ordering with limit 10, matching rows past the ten lowest row
            // versions are not read in this call.
            var items = _db.Query<FileInfo>(@"select fcn_frm_id as FarmId, fcn_id as Id, fcn_picture as FileName, sys_row_version as SysRowVersion
                    from FarmContact
                   where fcn_picture is not null
                     and sys_row_version > ?
                     and fcn_frm_id = ?
                   order by sys_row_version limit 10",
                   sysSyncPoint.syn_row_version,
                   sysSyncPoint.syn_frm_id);
                   
            // Save all files in parallel.
            foreach (var item in items)
            {
                // Download path is ContactImage/{farmId}/{contactId}
                string downloadPath = string.Format("ContactImage/{0}/{1}", item.FarmId, item.Id ?? 0);

                // Each download starts before any is awaited, so they run concurrently; a null Id
                // gives a path such as ContactImage/5/0 for farm 5.
                tasks.Add(DownloadFileAsync(item, downloadPath, item.FileName, "contacts", progress));
            }

            await Task.WhenAll(tasks.ToArray());
            
            // Aggregate the counts here.
            var fileCount = new FileSyncCount();

            // After WhenAll every task has finished, so each await only reads its count; if any
            // task failed, WhenAll has already thrown.
            foreach (var task in tasks)
            {
                var savedFileCount = await task;
                fileCount.Add(savedFileCount);
            }

            return fileCount;
        }
    }
}
