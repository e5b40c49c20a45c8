/*
 * Fetches KML versions of zone and boundary shapefiles for one farm that changed since a sync
 * point, saving them in the farm's geo_cache folder. GetPendingDownloadCount counts all matching
 * GeoFileLayer rows, joined to FieldDetail by field id and crop year. DownloadFilesAsync selects
 * at most ten of them, oldest row version first, and also reads each row's type and zone id. It
 * launches one base-class download per row concurrently and adds up the per-file counts.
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
    public class BoundaryKmlDownloader : FileDownloader
    {
        public BoundaryKmlDownloader(IDatabase db, HttpMessageInvoker client, string basePath)
            : base(db, client, basePath)
        {
            
        }

        public override string FileType
        {
            // The queries filter on 'zone' and 'boundary', not on this value.
            get { return "kml"; }
        }

        public override int GetPendingDownloadCount(SysSyncPoint sysSyncPoint)
        {
            // we only accept boundary and zone for KML files now
            return _db.ExecuteScalar<int>(@"select ifnull(count(*), 0) 
                    from GeoFileLayer a inner join FieldDetail b on gly_fld_id = fld_id and gly_crop_year = fld_crop_year
                   where gly_filename is not null
                     and (lower(gly_type) = 'zone' or lower(gly_type) = 'boundary')
                     and a.sys_row_version > ?
                     and b.fld_frm_id = ?", sysSyncPoint.syn_row_version, sysSyncPoint.syn_frm_id);
        }

        public override async Task<FileSyncCount> DownloadFilesAsync(SysSyncPoint sysSyncPoint, IProgress<int> progress)
        {
            var allTasks = new List<Task<FileSyncCount>>();

            foreach (var fileInfo in _db.Query<FileInfo>(@"select fld_frm_id as FarmId, fld_id as FieldId, fld_crop_year as CropYear, gly_filename as FileName, gly_type as Type, gly_zon_id as Id, a.sys_row_version as SysRowVersion
                    from GeoFileLayer a inner join FieldDetail b on gly_fld_id = fld_id and gly_crop_year = fld_crop_year
                   where gly_filename is not null
                     and (lower(gly_type) = 'zone' or lower(gly_type) = 'boundary')
                     and a.sys_row_version > ?
                     and b.fld_frm_id = ?
                   order by a.sys_row_version limit 10", sysSyncPoint.syn_row_version, sysSyncPoint.syn_frm_id))
            {
                var kmlFileName = fileInfo.FileName.Replace(".shp", ".kml");
                // Example: farm 12, field 345, type zone, zone id 8 and file z.shp give
                // File/12/<crop year>/345/zone/8?file=z.kml. A null zone id is sent as 0, and the
                // type keeps its stored case because only the filter lowercases it.
                var fileUri = string.Format("File/{0}/{1}/{2}/{3}/{4}?file={5}", fileInfo.FarmId, fileInfo.CropYear, fileInfo.FieldId, fileInfo.Type, fileInfo.Id ?? 0, kmlFileName);

                allTasks.Add(DownloadFileAsync(fileInfo, fileUri, kmlFileName, "geo_cache", progress));
            }

            // Waits for every download together; if one download throws, this rethrows before any
            // totals are summed.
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
