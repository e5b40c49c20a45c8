/*
 * Wraps client-side synchronization against a versioned web service behind one class. It covers
 * account tokens, a full or partial database sync, file download and upload, and a separate
 * per-farm token and data refresh driven by server "last modified" timestamps. Each public sync
 * call is gated by a process-wide AutoResetEvent, so a second concurrent call returns StillRunning
 * at once instead of waiting. Database and file operations each build their own HttpClient, hand
 * it to DatabaseSynchronizer or FileSynchronizer, time the run with a Stopwatch, and post a timing
 * and result record back to the service. The per-farm path keeps a saved token per farm and one
 * last-modified row per farm and entity in the local database.
 */
using System;
using System.Linq;
using System.Net.Http.Headers;
using System.Net.Http;
using CalraTro.Models;
using System.Threading.Tasks;
using ModernHttpClient;
using Newtonsoft.Json;
using Mitevex.Core.DataModel;
using System.Threading;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;

namespace CalraTro
{
  public class CloudSynchronizer : ICloudSynchronizer
  {
    /// <summary>
    /// Static, so the gate is shared by every instance in the process. It starts signaled so the
    /// first caller gets through. InitializeDatabaseAsync and SynchronizeDatabaseAsync share this
    /// one gate and so exclude each other.
    /// </summary>
    static AutoResetEvent autoResetDatabase = new AutoResetEvent(true);
    /// <summary>
    /// File download and upload use separate gates, so a download can overlap an upload or a
    /// database sync.
    /// </summary>
    static AutoResetEvent autoResetFile = new AutoResetEvent(true);
    static AutoResetEvent autoResetFileUpload = new AutoResetEvent(true);

    readonly IDatabase _database;
    readonly string _serviceUrl;
    readonly string _dataCenterUrl;
    readonly string _syncServerUrl;
    readonly string _baseDataPath;
    readonly string _userAgent;
    /// <summary>
    /// Copied into every ServerDataSyncInfo record posted after a database run; null when no
    /// position was supplied.
    /// </summary>
    readonly decimal? _gpsLatitude;
    readonly decimal? _gpsLongitude;

    /// <summary>
    /// The serviceUrl argument must not be null, since EndsWith is called on it. The user agent,
    /// coordinates and the two CF URLs are optional and stored as given.
    /// </summary>
    public CloudSynchronizer(IDatabase database, string baseDataPath, string serviceUrl, string userAgent = null,
      decimal? glsLatitude = null, decimal? gpsLongitude = null, string dataCenterUrl = null, string syncServerUrl = null)
    {
      TablesInitializer.Initialize();

      _database = database;
      _baseDataPath = baseDataPath;

      _userAgent = userAgent;
      _gpsLatitude = glsLatitude;
      _gpsLongitude = gpsLongitude;

      _dataCenterUrl = dataCenterUrl;
      _syncServerUrl = syncServerUrl;

      if (serviceUrl.EndsWith("/"))
        _serviceUrl = serviceUrl + "v1/";
      else
        _serviceUrl = serviceUrl + "/v1/";
    }

    #region Access Token

    /// <summary>
    /// Uses a bare client with only the base address: no Authorization or User-Agent header is set
    /// here, unlike GetHttpClient. The client is disposed once the awaited call has finished.
    /// </summary>
    public async Task<SyncResult<AccountInfo>> GetAccessTokenAsync(string username, string password)
    {
      using (var client = new HttpClient(new NativeMessageHandler()))
      {
        client.BaseAddress = new Uri(_serviceUrl);

        var accountManager = new AccountManager(client);
        return await accountManager.GetAccessTokenAsync(username, password);
      }
    }

    /// <summary>
    /// Also called by SynchronizeDatabaseAsyncInternal as a pre-check, which opens a second
    /// short-lived client for the validation request.
    /// </summary>
    public async Task<SyncResult<AccountInfo>> ValidateAccessTokenAsync(string token)
    {
      using (var client = new HttpClient(new NativeMessageHandler()))
      {
        client.BaseAddress = new Uri(_serviceUrl);

        var accountManager = new AccountManager(client);
        return await accountManager.ValidateAccessTokenAsync(token);
      }
    }

    #endregion

    #region Database & File Sync

    public async Task<SyncResult> InitializeDatabaseAsync(string token, IProgress<int> progress = null)
    {
      // WaitOne(0) tries to take the gate without blocking. The finally block re-signals it only
      // on the path that actually took it.
      if (autoResetDatabase.WaitOne(0) == false)
        return new SyncResult() { ResultCode = SyncResultCode.StillRunning };

      try
      {
        return await InitializeDatabaseAsyncInternal(token, progress);
      }
      finally
      {
        autoResetDatabase.Set();
      }
    }

    /// <summary>
    /// Ensures the local tables exist, then runs the initial download over every table group. It
    /// reports percentage progress based on the table count and records the run's duration and
    /// result code with the service.
    /// </summary>
    private async Task<SyncResult> InitializeDatabaseAsyncInternal(string token, IProgress<int> progress)
    {
      DatabaseInitializer.CheckInitialize(_database, Tables.GetTypes());

      // These locals are captured by the lambda as variables, not values, so total set below is
      // the one the handler divides by.
      int current = 0, total = 0;
      var progressInternal = new Progress<int>();
      progressInternal.ProgressChanged += (sender, increment) =>
      {
        // Increments are summed atomically because Progress<int> may invoke the handler on a
        // thread-pool thread when no synchronization context was captured. Integer division
        // truncates: with current 3 and total 12, the report is 300 / 12 = 25.
        Interlocked.Add(ref current, increment);

        if (progress != null)
          progress.Report(((current * 100) / total));
      };

      using (HttpClient client = GetHttpClient(_serviceUrl, token))
      {
        var syncInfo = new ServerDataSyncInfo(_gpsLatitude, _gpsLongitude);

        Stopwatch stopWatch = new Stopwatch();
        stopWatch.Start();

        var dataSync = new DatabaseSynchronizer(_database, client, SyncTableGroup.All);
        total = dataSync.GetTableCount();

        SyncResult result = await dataSync.InitializeAsync(progressInternal, syncInfo);

        // The duration is taken after InitializeAsync completes, so it covers the whole table
        // download but not the posting of this record.
        syncInfo.duration = stopWatch.Elapsed.TotalMilliseconds;
        syncInfo.result_code = result.ResultCode.ToString();
        await SaveDataSyncInfoAsync(client, syncInfo);

        return result;
      }
    }

    /// <summary>
    /// tableGroup limits which tables are synchronized and defaults to all of them.
    /// </summary>
    public async Task<SyncResult> SynchronizeDatabaseAsync(string token, SyncTableGroup tableGroup = SyncTableGroup.All)
    {
      if (autoResetDatabase.WaitOne(0) == false)
        return new SyncResult() { ResultCode = SyncResultCode.StillRunning };

      try
      {
        return await SynchronizeDatabaseAsyncInternal(token, tableGroup);
      }
      finally
      {
        autoResetDatabase.Set();
      }
    }

    /// <summary>
    /// Validates the token, synchronizes the chosen table group, posts the timing record, and then,
    /// if the result carries a value, passes it to the file synchronizer for farm removal.
    /// </summary>
    private async Task<SyncResult> SynchronizeDatabaseAsyncInternal(string token, SyncTableGroup tableGroup)
    {
      using (HttpClient client = GetHttpClient(_serviceUrl, token))
      {
        var syncInfo = new ServerDataSyncInfo(_gpsLatitude, _gpsLongitude);

        Stopwatch stopWatch = new Stopwatch();
        stopWatch.Start();

        // Validate token first
        var resultAuth = await ValidateAccessTokenAsync(token);

        // On a failed validation the authentication result is returned as is, and no sync record
        // is posted.
        if (resultAuth.IsSuccess == false)
        {
          return resultAuth;
        }

        var dataSync = new DatabaseSynchronizer(_database, client, tableGroup);
        var result = await dataSync.SynchronizeAsync(syncInfo);

        syncInfo.result_code = result.ResultCode.ToString();
        syncInfo.duration = stopWatch.Elapsed.TotalMilliseconds;
        await SaveDataSyncInfoAsync(client, syncInfo);


        // Only a non-null result value triggers RemoveFarmsAsync; the file synchronizer is set up
        // here just for that call.
        if (result.Value != null)
        {
          var fileSync = new FileSynchronizer();
          fileSync.Initialize(_database, client, _baseDataPath);
          await fileSync.RemoveFarmsAsync(result.Value);
        }

        return result;
      }
    }

    public async Task<SyncResult> SynchronizeFilesAsync(string token, IProgress<int> progress = null)
    {
      if (autoResetFile.WaitOne(0) == false)
        return new SyncResult() { ResultCode = SyncResultCode.StillRunning };

      try
      {
        return await SynchronizeFilesAsyncInternal(token, progress);
      }
      finally
      {
        autoResetFile.Set();
      }
    }

    /// <summary>
    /// Downloads pending files with percentage progress. Any exception from the download is turned
    /// into an Error result, with the message and stack trace joined by CRLF. The sync record is
    /// posted in every case, with a None or Error code.
    /// </summary>
    private async Task<SyncResult> SynchronizeFilesAsyncInternal(string token, IProgress<int> progress)
    {
      using (HttpClient client = GetHttpClient(_serviceUrl, token))
      {
        SyncResult result = new SyncResult();
        var syncInfo = new ServerFileSyncInfo();

        var stopWatch = new Stopwatch();
        stopWatch.Start();

        try
        {
          int current = 0, total = 0;
          var progressInternal = new Progress<int>();
          progressInternal.ProgressChanged += (sender, increment) =>
          {
            Interlocked.Add(ref current, increment);

            if (progress != null)
              progress.Report(((current * 100) / total));
          };

          var fileSync = new FileSynchronizer();
          fileSync.Initialize(_database, client, _baseDataPath);
          // The count of pending downloads is the denominator for the percentage reports.
          total = fileSync.GetPendingSynchronizeDownloadCount();

          // An initial 0% report is sent only when there is work to do.
          if(total > 0)
            ((IProgress<int>)progressInternal).Report(0);

          var countDownload = await fileSync.SynchronizeDownloadAsync(progressInternal);

          syncInfo.AddDownloadSyncCount(countDownload);
          syncInfo.result_code = SyncResultCode.None.ToString();

        }
        catch (Exception ex)
        {
          // The caller receives the error as a result code rather than an exception, because the
          // exception is not rethrown.
          result.ResultCode = SyncResultCode.Error;
          result.ErrorMessage = ex.Message + "\r\n" + ex.StackTrace;

          syncInfo.result_code = SyncResultCode.Error.ToString();
        }

        // Runs after both the success path and the catch path, so every run posts a record with
        // its duration.
        syncInfo.duration = stopWatch.Elapsed.TotalMilliseconds;
        await SaveFileSyncInfoAsync(client, syncInfo);

        return result;
      }
    }

    public async Task<SyncResult> SynchronizeFilesUploadAsync(string token, IProgress<SyncFileProgress> progress = null)
    {
      if (autoResetFileUpload.WaitOne(0) == false)
        return new SyncResult() { ResultCode = SyncResultCode.StillRunning };

      try
      {
        return await SynchronizeFilesUploadAsyncInternal(token, progress);
      }
      finally
      {
        autoResetFileUpload.Set();
      }
    }

    /// <summary>
    /// Works like SynchronizeFilesAsyncInternal, but for uploads. Progress is reported as raw
    /// counts (Current and Total) rather than a percentage. After a run that uploaded at least one
    /// file, the FarmFiles table group is re-synchronized.
    /// </summary>
    private async Task<SyncResult> SynchronizeFilesUploadAsyncInternal(string token, IProgress<SyncFileProgress> progress)
    {
      using (HttpClient client = GetHttpClient(_serviceUrl, token))
      {
        SyncResult result = new SyncResult();
        var syncInfo = new ServerFileSyncInfo();

        var stopWatch = new Stopwatch();

        stopWatch.Start();

        try
        {
          int current = 0, total = 0;
          var progressInternal = new Progress<int>();
          progressInternal.ProgressChanged += (sender, increment) =>
          {
            Interlocked.Add(ref current, increment);

            // With total 8 and three increments received, the caller gets Current 3 and Total 8.
            if (progress != null)
              progress.Report(new SyncFileProgress() { Current = current, Total = total });
          };

          var fileSync = new FileSynchronizer();
          fileSync.Initialize(_database, client, _baseDataPath);
          total = fileSync.GetPendingSynchronizeUploadCount();

          if(total > 0)
            ((IProgress<int>)progressInternal).Report(0);

          var countUpload = await fileSync.SynchronizeUploadAsync(progressInternal);

          syncInfo.AddUploadSyncCount(countUpload);
          syncInfo.result_code = SyncResultCode.None.ToString();

          // Database Sync
          if (countUpload.ResultCount > 0)
          {
            // Runs inside the try block, so an exception from this database pass also turns the
            // result into an Error result.
            var dataSync = new DatabaseSynchronizer(_database, client, SyncTableGroup.FarmFiles);
            await dataSync.SynchronizeAsync();
          }
        }
        catch (Exception ex)
        {
          result.ResultCode = SyncResultCode.Error;
          result.ErrorMessage = ex.Message + "\r\n" + ex.StackTrace;

          syncInfo.result_code = SyncResultCode.Error.ToString();
        }

        syncInfo.duration = stopWatch.Elapsed.TotalMilliseconds;
        await SaveFileSyncInfoAsync(client, syncInfo);

        return result;
      }
    }

    /// <summary>
    /// Reads the status straight from the local database; no network call and no gate is involved.
    /// </summary>
    public SyncStatus GetSyncStatus()
    {
      var status = DatabaseSynchronizer.GetSyncStatus(_database);

      return status;
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// Builds a client with the base address, a custom Authorization scheme carrying the token when
    /// one is given, and a User-Agent split out of _userAgent. The caller owns the client and must
    /// dispose it.
    /// </summary>
    private HttpClient GetHttpClient(string baseUrl, string token)
    {
      var httpClient = new HttpClient(new NativeMessageHandler());

      httpClient.BaseAddress = new Uri(baseUrl);
      if (token != null)
        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("AgriDataMobile", token);

      if (_userAgent != null)
      {
        // The user agent is split at the first space. For example, "App/1.2 Android 10" gives
        // "App/1.2" and "Android 10", which become product "App", version "1.2" and comment
        // "(Android 10)". If there is no space, or the first part does not split into exactly two
        // parts on '/', no User-Agent is added.
        var splitIndex = _userAgent.IndexOf(' ');
        if (splitIndex != -1)
        {
          string appNameVersion = _userAgent.Substring(0, splitIndex);
          string deviceInfo = _userAgent.Remove(0, splitIndex + 1);

          var split = appNameVersion.Split('/');
          if (split.Length == 2)
          {
            httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(split[0], split[1]));
            // The single-string ProductInfoHeaderValue constructor accepts only a parenthesized
            // comment, so the device part is wrapped when it is not already in parentheses.
            httpClient.DefaultRequestHeaders.UserAgent.Add(new ProductInfoHeaderValue(
              deviceInfo.StartsWith("(") && deviceInfo.EndsWith(")") ? deviceInfo : "(" + deviceInfo + ")"));
          }
        }
      }


      return httpClient;
    }

    // return true only if it is successful
    private async Task<bool> SaveDataSyncInfoAsync(HttpMessageInvoker client, ServerDataSyncInfo syncInfo)
    {
      // The path is relative to the base address, so it is posted under ".../v1/". A non-success
      // status returns false rather than throwing.
      using (var request = new HttpRequestMessage(HttpMethod.Post, "DataSyncInfo"))
      {
        request.Content = new StringContent(JsonConvert.SerializeObject(syncInfo), Encoding.UTF8, "application/json");

        using (HttpResponseMessage response = await client.SendAsync(request, CancellationToken.None)) // pass in CancellationToken.None
        {
          return response.IsSuccessStatusCode;
        }
      }
    }

    /// <summary>
    /// Same pattern as SaveDataSyncInfoAsync, posting the file sync record to "FileSyncInfo".
    /// </summary>
    private async Task<bool> SaveFileSyncInfoAsync(HttpMessageInvoker client, ServerFileSyncInfo syncInfo)
    {
      using (var request = new HttpRequestMessage(HttpMethod.Post, "FileSyncInfo"))
      {
        request.Content = new StringContent(JsonConvert.SerializeObject(syncInfo), Encoding.UTF8, "application/json");

        using (HttpResponseMessage response = await client.SendAsync(request, CancellationToken.None)) // pass in CancellationToken.None
        {
          return response.IsSuccessStatusCode;
        }
      }
    }

    #endregion

    #region ADS & CF Sync
    /// <summary>
    /// Argument order differs from the internal method, which takes forceCheck and
    /// forceUpdateStatus before progress. No gate guards this path.
    /// </summary>
    public async Task<SyncResult> SynchronizeCFDataAsyncWithADSToken(string token, int farmId, bool imagerySync, IProgress<string> progress = null, bool forceCheck = false, bool forceUpdateStatus = false)
    {
      return await SynchronizeCFDataAsyncWithADSTokenInternal(token, farmId, imagerySync, forceCheck, forceUpdateStatus, progress);
    }

    public async Task<SyncResult> RefreshADSToken(string token, int farmId)
    {
      return await RefreshADSTokenInternal(token, farmId);
    }

    /// <summary>
    /// Makes sure a usable CF token is saved for the farm without syncing any data. The result is
    /// an error for farm 0, None when the saved token is still usable or is the "error" marker, or
    /// the outcome of requesting a new token.
    /// </summary>
    private async Task<SyncResult> RefreshADSTokenInternal(string token, int farmId)
    {
        #region Sync the CF Token
        if (farmId == 0)
        {
            return new SyncResult()
            {
                ResultCode = SyncResultCode.Error,
                ErrorMessage = "CFDataSync: Farm ID is 0"
            };
        }
      CFDataSynchronizer cfSync = new CFDataSynchronizer(_database, _baseDataPath, _dataCenterUrl, _syncServerUrl);
      string cfToken = cfSync.GetSavedToken(farmId);
      // A saved "error" marker stops any further token request for this farm, as a still-valid
      // token does.
      if (cfToken != null)
      {
        if (cfToken.Equals("error") || cfSync.IsValidToken(cfToken))
        {
          return new SyncResult()
          {
            ResultCode = SyncResultCode.None,
            ErrorMessage = "CFDataSync: Recently updated, or error in authtoken"
          };
        }
      }
      SyncResult<CFAccountInfo> cfResult = new SyncResult<CFAccountInfo>();
      cfResult.ResultCode = SyncResultCode.None;
      cfResult.ErrorMessage = "No Error";
      // Past the early return, the saved token is null or no longer valid, so a new one is
      // requested.
      if (cfToken == null || !cfSync.IsValidToken(cfToken))
      {
        cfResult = await cfSync.GetConnectedFarmAccessToken(token, farmId);
        if (!cfResult.IsSuccess)
        {
          // On failure an empty string is saved in place of the old token.
          cfSync.SaveAccessToken(string.Empty, farmId);
          return cfResult;
        }
        if (cfResult.ResultCode == SyncResultCode.NoActiveFarms)
        {
          // The "error" marker saved here makes later calls return early without asking the server
          // again.
          cfSync.SaveAccessToken("error", farmId);
          return cfResult;
        }

        cfToken = cfResult.Value.AccessClaim;
      }

      cfSync.SaveAccessToken(cfToken, farmId);
      #endregion

      return cfResult;
    }

    /// <summary>
    /// Refreshes the farm's CF token as RefreshADSTokenInternal does, then syncs assets, asset
    /// statuses and implements, and optionally imagery orders and tasks. Each entity is synced only
    /// when the server's last-modified time is ahead of the locally stored one. The returned result
    /// is that of the last step that ran.
    /// </summary>
    private async Task<SyncResult> SynchronizeCFDataAsyncWithADSTokenInternal(string token, int farmId, bool imagerySync, bool forceCheck, bool forceUpdateAssetStatus = false, IProgress<string> progress = null)
    {
      #region Sync the CF Token
      if (farmId == 0)
      {
        return new SyncResult()
        {
          ResultCode = SyncResultCode.Error,
          ErrorMessage = "CFDataSync: Farm ID is 0"
        };
      }

      bool forceHavingUpdates = false;

      CFDataSynchronizer cfSync = new CFDataSynchronizer(_database, _baseDataPath, _dataCenterUrl, _syncServerUrl);
      string cfToken = cfSync.GetSavedToken(farmId);
      // forceCheck skips the early return, so the data sync runs even with a recently saved valid
      // token.
      if (!forceCheck && cfToken != null)
      {
        if (cfToken.Equals("error") || cfSync.IsValidToken(cfToken))
        {
          return new SyncResult()
          {
            ResultCode = SyncResultCode.None,
            ErrorMessage = "CFDataSync: Recently updated, or error in authtoken"
          };
        }
      }
      if (cfToken == null || !cfSync.IsValidToken(cfToken))
      {
        var cfResult = await cfSync.GetConnectedFarmAccessToken(token, farmId);
        if (!cfResult.IsSuccess)
        {
          cfSync.SaveAccessToken(string.Empty, farmId);
          return cfResult;
        }
        if (cfResult.ResultCode == SyncResultCode.NoActiveFarms)
        {
          cfSync.SaveAccessToken("error", farmId);
          return cfResult;
        }

        cfToken = cfResult.Value.AccessClaim;
      }
      cfSync.SaveAccessToken(cfToken, farmId);
      #endregion

      // Each baseline defaults to the Unix epoch when no local row exists, so any entity the
      // server lists triggers its first sync.
      CFLastModifiedEntity asset = null, assetStatus = null, farmImplementStatus = null;
      DateTime assetLastUpdateTime, assetStatusLastUpdateTime, farmImplementStatusLastUpdateTime, taskLastUpdateTime;

      {
        CFLastModifiedEntity assetLastModified = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "assets");
        if (assetLastModified != null)
          assetLastUpdateTime = assetLastModified.cflm_lastUpdatedUTC;
        else
          assetLastUpdateTime = new DateTime(1970, 1, 1);

        CFLastModifiedEntity assetStatusLastModified = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "assetStatuses");
        if (assetStatusLastModified != null)
          assetStatusLastUpdateTime = assetStatusLastModified.cflm_lastUpdatedUTC;
        else
          assetStatusLastUpdateTime = new DateTime(1970, 1, 1);

        CFLastModifiedEntity farmImplementStatusLastModified = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "implements");
        if (farmImplementStatusLastModified != null)
          farmImplementStatusLastUpdateTime = farmImplementStatusLastModified.cflm_lastUpdatedUTC;
        else
          farmImplementStatusLastUpdateTime = new DateTime(1970, 1, 1);

        CFLastModifiedEntity taskLastModified = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "tasks");
        if (taskLastModified != null)
          taskLastUpdateTime = taskLastModified.cflm_lastUpdatedUTC;
        else
          taskLastUpdateTime = new DateTime(1970, 1, 1);
      }

      List<CFLastModifiedEntity> list = null;
      // If this query fails, list stays null and every timestamp-driven step below is skipped.
      var result = await cfSync.LastModifiedEntitiesSync(cfToken, farmId);
      if (result.IsSuccess)
      {
        list = result.Value;
      }

      asset = (list != null) ? list.Find(obj => obj.cflm_entity == "assets") : null;
      SyncResult syncResult = new SyncResult()
      {
        ResultCode = SyncResultCode.None
      };
      // A sync runs only when the server time is more than one second ahead. For example, a local
      // time of 10:00:00 and a server time of 10:00:01.5 gives 1.5 s and a sync. A server time of
      // 10:00:00.8 gives 0.8 s and no sync.
      if ((asset != null && (asset.cflm_lastUpdatedUTC - assetLastUpdateTime) > TimeSpan.FromSeconds(1)) || (forceHavingUpdates && asset != null))
      {
        syncResult = await cfSync.AssetSync(cfToken, farmId);
        if (syncResult.IsSuccess)
        {
          // A successful asset sync forces the asset status step below, even when the status
          // timestamps have not moved. That is why assets are handled first.
          forceUpdateAssetStatus = true;
          //update db
          var lastModified = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "assets");
          // One row is kept per farm and entity: the server row is inserted the first time, and
          // after that it takes the local id and overwrites the existing row. The timestamp is
          // stored only after a successful sync, so a failed entity is retried on the next call.
          if (lastModified == null)
          {
            asset.Insert();
          }
          else
          {
            asset.cflm_id = lastModified.cflm_id;
            asset.Update();
          }

        }

        // progress
        if (progress != null)
          progress.Report(syncResult.ErrorMessage);
      }

      assetStatus = (list != null) ? list.Find(obj => obj.cflm_entity == "assetStatuses") : null;
      if ((assetStatus != null && (assetStatus.cflm_lastUpdatedUTC - assetStatusLastUpdateTime) > TimeSpan.FromSeconds(1)) || ((forceHavingUpdates || forceUpdateAssetStatus) && assetStatus != null))
      {
        syncResult = await cfSync.AssetStatusSync(cfToken, farmId);
        if (syncResult.IsSuccess)
        {
          //update db
          var lastModified = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "assetStatuses");
          if (lastModified == null)
          {
            assetStatus.Insert();
          }
          else
          {
            assetStatus.cflm_id = lastModified.cflm_id;
            assetStatus.Update();
          }
        }

        // progress
        if (progress != null)
          progress.Report(syncResult.ErrorMessage);
      }

      farmImplementStatus = (list != null) ? list.Find(obj => obj.cflm_entity == "implements") : null;
      // Implements use the same rule as assets, compared against their own stored baseline.
      if ((farmImplementStatus != null && (farmImplementStatus.cflm_lastUpdatedUTC - farmImplementStatusLastUpdateTime) > TimeSpan.FromSeconds(1)) || (forceHavingUpdates && farmImplementStatus != null))
      {
        syncResult = await cfSync.FarmImplementSync(cfToken, farmId);
        if (syncResult.IsSuccess)
        {
          //update db
          var lastModified = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "implements");
          if (lastModified == null)
          {
            farmImplementStatus.Insert();
          }
          else
          {
            farmImplementStatus.cflm_id = lastModified.cflm_id;
            farmImplementStatus.Update();
          }
        }

        // progress
        if (progress != null)
          progress.Report(syncResult.ErrorMessage);
      }

      if (imagerySync)
      {
        syncResult.ResultCode = SyncResultCode.None;
        // The imagery order sync runs on every call with imagerySync set, whatever the timestamps
        // say.
        syncResult = await cfSync.FieldImageryOrderSync(cfToken, farmId);
        if (progress != null)
          progress.Report(syncResult.ErrorMessage);

        CFLastModifiedEntity task = (list != null) ? list.Find(obj => obj.cflm_entity == "tasks") : null;
        // The imagery step's code is reset to None here. If the task step is then skipped, the
        // method returns the imagery step's message with a None code.
        syncResult.ResultCode = SyncResultCode.None;
        if ((task != null && (task.cflm_lastUpdatedUTC - taskLastUpdateTime) > TimeSpan.FromSeconds(1)) || (forceHavingUpdates && task != null))
        {
          syncResult = await cfSync.FieldTaskCoverageSync(cfToken, farmId);
          if (syncResult.IsSuccess)
          {
            //update db
            var lastModified = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "tasks");
            if (lastModified == null)
            {
              task.Insert();
            }
            else
            {
              task.cflm_id = lastModified.cflm_id;
              task.Update();
            }
          }

          if (progress != null)
            progress.Report(syncResult.ErrorMessage);
        }
      }


      // Each step above reports its own ErrorMessage; this final message marks the end of the run.
      if (progress != null)
          progress.Report("CFDataSync: Completed CF Sync");

      return syncResult;
    }

    public async Task<SyncResult> SynchronizeCFRealTimeDataAsync(string adstoken, string cftoken, int farmId)
    {
        return await SynchronizeCFRealTimeDataAsyncInternal(adstoken, cftoken, farmId);
    }
    /// <summary>
    /// Refreshes only asset statuses for one farm, using the caller's CF token when it is still
    /// valid. No gate guards this path, and farm 0 is not rejected here.
    /// </summary>
    private async Task<SyncResult> SynchronizeCFRealTimeDataAsyncInternal(string adstoken, string cftoken, int farmId)
    {
        // The "error" marker returns None at once, without any network call.
        if (cftoken != null && cftoken.Equals("error"))
        {
            return new SyncResult()
            {
                ResultCode = SyncResultCode.None,
            };
        }
        #region Sync the CF Token
        // The sync server URL is derived from the data center URL by swapping one host name,
        // rather than using _syncServerUrl.
        var cfDataCenterUrl = _dataCenterUrl.Replace("clientsvcs.myconnectedfarm.com", "sync.connectedfarm.com");
        CFDataSynchronizer cfSync = new CFDataSynchronizer(_database, _baseDataPath, _dataCenterUrl, cfDataCenterUrl);

        // Only a failed token request is handled here, and a newly obtained token is saved
        // straight away.
        if (cftoken == null || !cfSync.IsValidToken(cftoken))
        {
            var cfResult = await cfSync.GetConnectedFarmAccessToken(adstoken, farmId);
            if (!cfResult.IsSuccess)
            {
                cfSync.SaveAccessToken(string.Empty, farmId);
                return cfResult;
            }

            cftoken = cfResult.Value.AccessClaim;
            cfSync.SaveAccessToken(cftoken, farmId);
        }
        #endregion

        // The baseline is the locally stored asset status time, or the epoch when there is no
        // local row.
        CFLastModifiedEntity assetStatusLastModified = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "assetStatuses");
        DateTime assetStatusLastUpdateTime;
        if (assetStatusLastModified != null)
            assetStatusLastUpdateTime = assetStatusLastModified.cflm_lastUpdatedUTC;
        else
            assetStatusLastUpdateTime = new DateTime(1970, 1, 1);

        var result = await cfSync.LastModifiedEntitiesSync(cftoken, farmId);
        List<CFLastModifiedEntity> list = null;
        if (!result.IsSuccess)
        {
            assetStatusLastUpdateTime = new DateTime(1970, 1, 1);
        }
        else
        {
            list = result.Value;
        }

        CFLastModifiedEntity assetStatus = null;

        assetStatus = (list != null) ? list.Find(obj => obj.cflm_entity == "assetStatuses") : null;
        // Uses the same more-than-one-second rule as the full sync, with no forcing flags.
        if ((assetStatus != null && (assetStatus.cflm_lastUpdatedUTC - assetStatusLastUpdateTime) > TimeSpan.FromSeconds(1)))
        {
            var assetStatusResult = await cfSync.AssetStatusSync(cftoken, farmId);
            if (assetStatusResult.IsSuccess)
            {
                //update db
                var sync = CFLastModifiedEntity.GetByFarmAndEntity(farmId, "assetStatuses");
                if (sync == null)
                {
                    assetStatus.Insert();
                }
                else
                {
                    assetStatus.cflm_id = sync.cflm_id;
                    assetStatus.Update();
                }
            }
        }

        // The returned value is the last-modified query's result, so the outcome of the asset
        // status sync does not change it.
        return result;
    }
    #endregion
  }
}
