/*
 * Opens a per-user SQLite database, gets an access token from the cloud sync service, then serves
 * the farm's data to callers. InitializeAsync must succeed first, because it sets the shared
 * Database.Instance and the fields that every other method reads: _cloudSync, _accessToken,
 * _farmId and _lastOrgRowVersion. The blocking methods wait on their async versions. The list
 * methods limit rows to the current farm and wrap each one in a Mitevex model object, and three of
 * them keep only the objects that report IsInteresting.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Linq;

using Newtonsoft.Json;


using Mitevex.Core.DataModel;
using Mitevex.Core.Util;
using CalraTro;
using CalraTro.Models;

namespace CalraTro
{
    public class CalraTrohronizer : IDisposable
    {
        /// <summary>
        /// Set only when InitializeAsync fails, and it holds the full exception text including the
        /// stack trace.
        /// </summary>
        public string LastError { get; private set; }
        public string SyncServerUrl { get; set; } = "https://sync.example";

        /// <summary>
        /// Both are null until InitializeAsync gets that far; _farmId also stays null when no farm
        /// matches the organisation.
        /// </summary>
        private string _accessToken = null;
        private int? _farmId = null;

        private CloudSynchronizer _cloudSync = null;

        /// <summary>
        /// An 8-byte row version for the organisation, set from the long passed to InitializeAsync
        /// and compared in IsModified.
        /// </summary>
        private byte[] _lastOrgRowVersion = new byte[8];


        /// <summary>
        /// InitializeAsync catches its own exceptions, so a failure comes back here as false, with
        /// the reason in LastError.
        /// </summary>
        public bool Initialize(string dataFolder, string username, string password, int orgId, long lastOrgRowVersion)
        {
            Task<bool> task = InitializeAsync(dataFolder, username, password, orgId, lastOrgRowVersion);
            task.Wait();
            return task.Result;
        }

        /// <summary>
        /// Disposes and clears the shared Database.Instance, and does nothing when none is set.
        /// </summary>
        private void ResetDatabase()
        {
            if (Database.Instance != null)
            {
                Database.Instance.Dispose();
                Database.SetInstance(null);
            }
        }

        public async Task<bool> InitializeAsync(string dataFolder, string username, string password, int orgId, long lastOrgRowVersion)
        {
            // Clears the state of any earlier run before starting.
            ResetDatabase();
            _farmId = null;
            _accessToken = null;
            _cloudSync = null;

            try
            {
                if (!Directory.Exists(dataFolder))
                {
                    Directory.CreateDirectory(dataFolder);
                }

                // One database file per username, so user1 maps to user1.db inside dataFolder.
                string dbLocation = Path.Combine(dataFolder, username + ".db");
                // A missing file means the local database must be filled from the server rather
                // than synchronized.
                bool initDatabase = !File.Exists(dbLocation);

                Database.SetInstance(new MitevexDatabase(dbLocation));

                // An existing file whose stored version is 0 is handled like a missing one: it is
                // closed, deleted, recreated empty and marked for initialization.
                if (!initDatabase && (new DBVersion()).RetreiveVersion().Version == 0)
                {
                    initDatabase = true;
                    ResetDatabase();
                    File.Delete(dbLocation);
                    Database.SetInstance(new MitevexDatabase(dbLocation));
                }

                _cloudSync = new CloudSynchronizer(Database.Instance, dataFolder, SyncServerUrl, null, null, null, null, null);

                // The token is needed for both initialization and sync, and a failed login throws
                // into the catch block, which returns false.
                SyncResult<AccountInfo> accountInfoResult = await _cloudSync.GetAccessTokenAsync(username, password);
                if (!accountInfoResult.IsSuccess)
                {
                    throw new Exception(accountInfoResult.ErrorMessage);
                }
                _accessToken = accountInfoResult.Value.AccessToken;

                // A new database is filled from the server here, and later in this call it is not
                // synchronized.
                if (initDatabase)
                {
                    SyncResult initializeResult = await _cloudSync.InitializeDatabaseAsync(_accessToken);

                    if (!initializeResult.IsSuccess)
                    {
                        throw new Exception("InitializeResult: " + initializeResult.ErrorMessage);
                    }
                }

                // Runs on both paths, after any initial download and before the incremental sync.
                DatabasePatcher.CheckAndPatchFarmDB();

                if (!initDatabase)
                {
                    SyncResult result = await SynchronizeAsync();
                    if (!result.IsSuccess)
                    {
                        throw new Exception("SyncResult: " + result.ErrorMessage);
                    }

                }

                // The farm lookup waits until the local data is in place. A null result makes the
                // farm-filtered queries match no rows, because an SQL comparison with NULL is
                // never true.
                _farmId = GetFarmIdByOrgId(orgId); 
                _lastOrgRowVersion = SysRowUtility.ToRowVersion(lastOrgRowVersion);
            }
            catch (Exception ex)
            {
               LastError = "Exception: " + ex.ToString();

                // On failure the database and the sync client are dropped, so later queries do not
                // use a half-initialized store.
                ResetDatabase();
                _cloudSync = null;

                return false;
            }

            return true;
        }

        /// <summary>
        /// Blocks on SynchronizeAsync and reports only whether it succeeded.
        /// </summary>
        public bool Synchronize()
        {
            Task<SyncResult> task = SynchronizeAsync();
            task.Wait();
            return task.Result.IsSuccess;
        }

        /// <summary>
        /// An exception sets the Error code and fills ErrorMessage, so a caller checking IsSuccess
        /// alone sees the failure.
        /// </summary>
        public async Task<SyncResult> SynchronizeAsync()
        {
            // This result is returned only when an exception is thrown, because a successful call
            // replaces it with the server's result. For example, calling before InitializeAsync
            // makes _cloudSync null, which gives Error with the NullReferenceException text.
            SyncResult result = new SyncResult();

            result.ResultCode = SyncResultCode.Success;
            result.ErrorMessage = "";

            try
            {
                result = await _cloudSync.SynchronizeDatabaseAsync(_accessToken);
            }
            catch (Exception e)
            {
                result.ResultCode = SyncResultCode.Error;
                result.ErrorMessage = e.ToString();
            }

            return result;
        }

        public bool IsModified(byte[] rowVersion)
        {
            // The comparison is byte by byte, so the result is true only when MaxRowVersion yields
            // bytes equal to rowVersion.
            return rowVersion.MaxRowVersion(_lastOrgRowVersion).SequenceEqual(rowVersion);
        }

        /// <summary>
        /// Uses the first matching FarmMaster row, and returns null when none matches.
        /// </summary>
        private int? GetFarmIdByOrgId(long orgId)
        {
            List<FarmMaster> farm = Database.Instance.Query<FarmMaster>("select frm_id from FarmMaster where frm_cf_org_id = ?", orgId);
            if (farm != null && farm.Count > 0)
            {
                return farm[0].frm_id;
            }
            return null;
        }

        /// <summary>
        /// Both return the next id below the table's current minimum; see GetNextNegativeId.
        /// </summary>
        public long GetFieldGeoFeatureId()
        {
            return Database.Instance.GetNextNegativeId("FieldGeoFeature", "fgf_id");
        }

        public long GetFieldPathId()
        {
            return Database.Instance.GetNextNegativeId("FieldPath", "fpt_id");
        }

        /// <summary>
        /// Reads every sync point of type 'T', converts each row version to a long and returns the
        /// largest one, or 0 when there are none.
        /// </summary>
        public long GetLastRowVersion()
        {
            List<SysSyncPoint> sysSyncPoints = Database.Instance.Query<SysSyncPoint>("select * from SysSyncPoint where syn_type = 'T' order by syn_row_version").ToList();
            if (sysSyncPoints != null && sysSyncPoints.Count > 0)
            {
                return sysSyncPoints.OrderByDescending(x => (x.syn_row_version.ToInt64())).First().syn_row_version.ToInt64();
            }
            return 0;
        }

        public List<MitevexTask> GetTasks()
        {
            List<MitevexTask> retVal = new List<MitevexTask>();

            // Sessions are joined through their task to a FieldDetail row with the same field and
            // crop year that belongs to this farm.
            List<Session> tasks = Database.Instance.Query<Session>("SELECT ssn.* FROM Session ssn JOIN SessionTask tsk ON tsk.tsk_id = ssn.ssn_tsk_id JOIN FieldDetail fld ON tsk.tsk_fld_id = fld.fld_id AND tsk.tsk_crop_year = fld.fld_crop_year AND fld.fld_frm_id = ?", _farmId);

            foreach (Session workOrder in tasks)
            {
                MitevexTask task = new MitevexTask(workOrder);
                if (task.IsInteresting())
                {
                    retVal.Add(task);
                }

            }

            return retVal;
        }

        public List<MitevexSoilSampleTask> GetSoilSampleTasks()
        {
            List<MitevexSoilSampleTask> retval = new List<MitevexSoilSampleTask>();
            // SQL limits the rows to this farm's fields for the matching crop year, and
            // IsSoilSampleTask then filters them in memory.
            List<FieldGeoFeature> soilSampleFeatures = Database.Instance.Query<FieldGeoFeature>("SELECT fgf.* FROM FieldGeoFeature fgf JOIN FieldDetail fld ON fgf.fgf_fld_id = fld.fld_id AND fgf.fgf_crop_year = fld.fld_crop_year AND fld.fld_frm_id = ?", _farmId);
            List<FieldGeoFeature> ssf = soilSampleFeatures.Where(o => o.IsSoilSampleTask()).ToList();
            foreach (FieldGeoFeature soilSampleFeature in ssf )
            {
                var ssTask = new MitevexSoilSampleTask(soilSampleFeature);
                retval.Add(ssTask);
            }
            return retval;
        }

        public List<MitevexFieldScouting> GetFieldScouting()
        {
            List<MitevexFieldScouting> retVal = new List<MitevexFieldScouting>();
            // Crop year 0 is excluded both in the query and again in memory.
            List<FieldDetail> FieldDetails = Database.Instance.Query<FieldDetail>("Select * from FieldDetail where fld_frm_id = ? and fld_crop_year != 0", _farmId);

            foreach (FieldDetail fieldDetail in FieldDetails.Where(o => o.fld_crop_year != 0))
            {
                MitevexFieldScouting fs = new MitevexFieldScouting(fieldDetail);
                if (fs.IsInteresting())
                {
                    retVal.Add(fs);
                }
            }

            return retVal;
        }

        public List<MitevexFieldScoutingReport> GetFieldScoutingReports()
        {
            List<MitevexFieldScoutingReport> retVal = new List<MitevexFieldScoutingReport>();

            // Reports are matched to this farm's fields on both field id and crop year.
            List<FieldReport> fieldReports = Database.Instance.Query<FieldReport>("SELECT frp.* FROM FieldReport frp JOIN FieldDetail fld ON frp.frp_fld_id = fld.fld_id AND frp.frp_crop_year = fld.fld_crop_year AND fld.fld_frm_id = ?", _farmId);

            foreach (FieldReport frp in fieldReports)
            {
                MitevexFieldScoutingReport fieldReport = new MitevexFieldScoutingReport(frp);
                if (fieldReport != null && fieldReport.IsInteresting())
                {
                    retVal.Add(fieldReport);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Runs the same single-row query as GetRecord.
        /// </summary>
        public bool HasRecord<T>(string rowId) where T : IDataModel, new()
        {
            T record = GetRecord<T>(rowId);
            return (record != null);
        }

        public T GetRecord<T>(string rowId) where T : IDataModel, new()
        {
            // The table name comes from the type name, so a model class must be named exactly like
            // its table. Returns default(T) when no row has that sys_row_id.
            return Database.Instance.Query<T>(string.Format("SELECT * FROM {0} WHERE sys_row_id = ?", typeof(T).Name), rowId).FirstOrDefault();
        }

        /// <summary>
        /// For model types without a public parameterless constructor; returns default(T) when the
        /// database is not an MitevexDatabase.
        /// </summary>
        public T GetPrivateConstructorRecord<T>(string rowId) where T : IDataModel
        {
            if (Database.Instance is MitevexDatabase)
            {
                return ((MitevexDatabase) Database.Instance).PrivateConstructorQuery<T>(string.Format("SELECT * FROM {0} WHERE sys_row_id = ?", typeof(T).Name), rowId).FirstOrDefault();
            }
            return default(T); ;
        }

        public IList<T> GetRecords<T>() where T : IDataModel, new()
        {
            // Returns every row of the table named after T, unfiltered.
            return Database.Instance.Query<T>(string.Format("SELECT * FROM {0}", typeof(T).Name));
        }

        /// <summary>
        /// False when no FieldDetail exists for that id and year, or when it belongs to another
        /// farm. It is also false when _farmId is null, since an int never equals a null int?.
        /// </summary>
        public bool IsOrgFieldDetail(int fieldId, int year)
        {
            FieldDetail field = FieldDetail.GetByIdAndYear(fieldId, year);
            if (field != null)
            {
                return field.fld_frm_id == _farmId;
            }
            return false;
        }

        /// <summary>
        /// This and the next three lookups return null when no row has the given sys_row_id, and
        /// otherwise wrap the row in its Mitevex model.
        /// </summary>
        public MitevexFieldBenchmarkLocation GetMitevexFieldBenchmarkLocation(string rowId)
        {
            FieldBenchmarkLocation fbl =  GetRecord<FieldBenchmarkLocation>(rowId);
            if (fbl == null)
            {
                return null;
            }
            return new MitevexFieldBenchmarkLocation(fbl);
        }

        public MitevexFieldPathFeature GetMitevexFieldPathFeature(string rowId)
        {
            FieldPath fp = GetRecord<FieldPath>(rowId);
            if (fp == null)
            {
                return null;
            }
            return new MitevexFieldPathFeature(fp);
        }

        public MitevexFieldReportPathFeature GetMitevexFieldReportPathFeature(string rowId)
        {
            FieldReportPath frp = GetRecord<FieldReportPath>(rowId);
            if (frp == null)
            {
                return null;
            }

            return new MitevexFieldReportPathFeature(frp);
        }

        public MitevexFieldScoutingReport GetMitevexFieldScoutingReport(string rowId)
        {
            FieldReport fr = GetRecord<FieldReport>(rowId);
            if (fr == null)
            {
                return null;
            }

            return new MitevexFieldScoutingReport(fr);
        }

        /// <summary>
        /// Static, but it still reads the shared Database.Instance, so a database must already be
        /// set; returns the first match or null.
        /// </summary>
        public static FieldDetail GetFieldDetailByCfId(long cfId)
        {
            List<FieldDetail> fields = Database.Instance.Query<FieldDetail>("select * from FieldDetail where fld_cf_fld_id = ?", cfId);
            if (fields != null && fields.Count > 0)
            {
                return fields[0];
            }
            return null;
        }

        /// <summary>
        /// Only the shared database is released; the sync client and token fields are left
        /// unchanged.
        /// </summary>
        public void Dispose()
        {  
            ResetDatabase();
        }

    }
}
