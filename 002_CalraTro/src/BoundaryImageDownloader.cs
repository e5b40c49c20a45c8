/*
 * Finds boundary shapefile rows for one farm that changed since a sync point and fetches a PNG
 * thumbnail for each into the farm's geo_cache folder. GetPendingDownloadCount counts the matching
 * GeoFileLayer rows, joined to FieldDetail on field id and crop year. DownloadFilesAsync runs the
 * same filter but takes at most ten rows, oldest row version first. It starts one base-class
 * download per row in parallel and sums their results.
 */
using System;
using System.Net.Http;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.IO;

using PCLStorage;
using ModernHttpClient;
using Mitevex.Core.DataModel;

using Newtonsoft.Json;
using CalraTro.Models;
using FileInfo = CalraTro.Models.FileInfo;

namespace CalraTro
{
    public class BoundaryImageDownloader : FileDownloader
    {
        public BoundaryImageDownloader(IDatabase db, HttpMessageInvoker client, string basePath)
            : base(db, client, basePath)
        {
            
        }

        public override string FileType
        {
            // Matches, after lowercasing, the gly_type value that both queries filter on.
            get { return "boundary"; }
        }

        public override int GetPendingDownloadCount(SysSyncPoint sysSyncPoint)
        {
            // Counts every pending row without the limit used for downloading, so the count can
            // exceed what one DownloadFilesAsync call handles.
            return _db.ExecuteScalar<int>(@"select ifnull(count(*), 0) 
                    from GeoFileLayer a inner join FieldDetail b on gly_fld_id = fld_id and gly_crop_year = fld_crop_year
                   where gly_filename is not null 
                     and lower(gly_type) = 'boundary'
                     and a.sys_row_version > ?
                     and b.fld_frm_id = ?", sysSyncPoint.syn_row_version, sysSyncPoint.syn_frm_id);
        }

        public async override Task<FileSyncCount> DownloadFilesAsync(SysSyncPoint sysSyncPoint, IProgress<int> progress)
        {
            var allTasks = new List<Task<FileSyncCount>>();

            foreach (var fileInfo in _db.Query<FileInfo>(@"select fld_frm_id as FarmId, fld_id as FieldId, fld_crop_year as CropYear, gly_filename as FileName,  a.sys_row_version as SysRowVersion
                    from GeoFileLayer a inner join FieldDetail b on gly_fld_id = fld_id and gly_crop_year = fld_crop_year
                   where gly_filename is not null 
                     and lower(gly_type) = 'boundary'
                     and a.sys_row_version > ?
                     and b.fld_frm_id = ?
                   order by a.sys_row_version limit 10", sysSyncPoint.syn_row_version, sysSyncPoint.syn_frm_id))
            {
                // For example fld_9.shp becomes fld_9.png, and the local file is stored under that
                // name; a name without .shp is kept unchanged.
                var imageFileName = fileInfo.FileName.Replace(".shp", ".png");
                var downloadFileUri = string.Format("File/{0}/{1}/{2}/thumb", fileInfo.FarmId, fileInfo.CropYear, fileInfo.FieldId);

                allTasks.Add(DownloadFileAsync(fileInfo, downloadFileUri, imageFileName, "geo_cache", progress));
            }

            // If any download throws, WhenAll rethrows and no totals are returned; otherwise the
            // awaits below only read results that are already finished.
            await Task.WhenAll(allTasks.ToArray());

            var fileSyncCount = new FileSyncCount();
            foreach (var task in allTasks)
            {
                var singleFileSyncCount = await task;
                fileSyncCount.Add(singleFileSyncCount);
            }

            return fileSyncCount;
        }
    }

}
