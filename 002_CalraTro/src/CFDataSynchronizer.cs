/*
 * Pulls each kind of connected-farm data as JSON, one GET per entity, and writes it to the sync
 * database under the farm's id. A caller gets a token from GetConnectedFarmAccessToken or
 * GetSavedToken, checks it with IsValidToken, keeps it with SaveAccessToken and then passes it as
 * cfToken to the sync methods. Every data call goes through GetAsync, which turns the HTTP outcome
 * into a SyncResult. When a call fails, its code and message are passed back and nothing is
 * written. Each write-back sync ends in Done, whose message names the entity and gives a row
 * count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ModernHttpClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    /// <summary>
    /// Brings a farm's connected-farm data (assets, asset statuses, implements, imagery orders and
    /// task coverage) into the store. The connected-farm token is got by exchanging the sign-in
    /// token at the data center and is kept in the farm's AssetSettings row; the data calls go to
    /// the connected-farm sync server with that token.
    /// </summary>
    public class CFDataSynchronizer
    {
        /// <summary>
        /// Set once in the constructor; the two URLs are the base addresses for the token exchange
        /// and for the data calls.
        /// </summary>
        private readonly IDatabase _database;
        private readonly string _dataCenterUrl;
        private readonly string _syncServerUrl;

        public CFDataSynchronizer(IDatabase database, string baseDataPath, string dataCenterUrl, string syncServerUrl)
        {
            _database = database;
            _dataCenterUrl = dataCenterUrl;
            _syncServerUrl = syncServerUrl;

            // The connected-farm tables are filled only by this class, so it creates them.
            using (var db = _database.GetSyncDatabase())
            {
                // Runs each time a synchronizer is built, so after the first run these calls meet
                // tables that already exist.
                db.CreateTable<CFLastModifiedEntity>();
                db.CreateTable<AssetSettings>();
                db.CreateTable<Asset>();
                db.CreateTable<AssetGroup>();
                db.CreateTable<AssetType>();
                db.CreateTable<AssetMake>();
                db.CreateTable<AssetIcon>();
                db.CreateTable<AssetStatus>();
                db.CreateTable<FarmImplement>();
                db.CreateTable<FieldImageryOrder>();
                db.CreateTable<FieldTaskCoverage>();
            }
        }

        #region Token

        /// <summary>
        /// The token kept for the farm: null when none was kept, empty after a failed exchange and
        /// "error" for a farm without an active connected farm.
        /// </summary>
        public string GetSavedToken(int farmId)
        {
            var settings = GetSettings(farmId);
            return settings != null ? settings.as_bearer_token : null;
        }

        public void SaveAccessToken(string token, int farmId)
        {
            // With no row for the farm, a new one is inserted with a fresh row guid, a negative id
            // from the database and assets shown. Otherwise only the token of the existing row
            // changes and that row is updated.
            using (var db = _database.GetSyncDatabase())
            {
                var settings = GetSettings(farmId);
                if (settings == null)
                {
                    settings = new AssetSettings()
                    {
                        sys_row_id = Guid.NewGuid(),
                        as_id = _database.GetNextNegativeId("AssetSettings", "as_id"),
                        as_frm_id = farmId,
                        as_show_assets = true
                    };
                    settings.as_bearer_token = token;
                    db.Insert(settings);
                }
                else
                {
                    settings.as_bearer_token = token;
                    db.Update(settings);
                }
            }
        }

        /// <summary>
        /// A token is valid while its "exp" claim (seconds since 1970, UTC) lies more than a minute
        /// ahead. Anything that is not a three-part token with a readable claim set is not valid.
        /// </summary>
        public bool IsValidToken(string token)
        {
            if (string.IsNullOrEmpty(token))
                return false;

            // Only the middle part, the claim set, is read; the other two parts are only counted.
            var parts = token.Split('.');
            if (parts.Length != 3)
                return false;

            try
            {
                // The claim set is base64url, so '-' and '_' are mapped back to '+' and '/', and
                // '=' padding is added so Convert.FromBase64String accepts it.
                var payload = parts[1].Replace('-', '+').Replace('_', '/');
                // Pads to a multiple of four. A length of 10 gives (4 - 2) % 4 = 2 signs and a
                // length of 12; a length of 8 gives (4 - 0) % 4 = 0, so nothing is added.
                payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');
                // Bad base64 throws FormatException, and text that is not a JSON object throws
                // JsonReaderException, a JsonException; both are caught below and the token is
                // treated as not valid.
                var claims = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(payload)));
                var exp = claims.Value<long?>("exp");
                if (exp == null)
                    return false;
                // With exp 1000 and the clock at second 940, 940 + 60 = 1000 is not earlier than
                // 1000, so the token is already treated as expired.
                return DateTimeOffset.FromUnixTimeSeconds(exp.Value) > DateTimeOffset.UtcNow.AddMinutes(1);
            }
            catch (FormatException)
            {
                return false;
            }
            catch (JsonException)
            {
                return false;
            }
        }

        /// <summary>
        /// Exchanges the sign-in token, sent to the data center with the AgriDataMobile scheme, for
        /// the account info through AccountManager. The result is only returned; SaveAccessToken is
        /// what stores a token.
        /// </summary>
        public async Task<SyncResult<CFAccountInfo>> GetConnectedFarmAccessToken(string token, int farmId)
        {
            using (var client = new HttpClient(new NativeMessageHandler()))
            {
                client.BaseAddress = new Uri(_dataCenterUrl);
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("AgriDataMobile", token);

                var accountManager = new AccountManager(client);
                return await accountManager.GetConnectedFarmAccessToken(farmId);
            }
        }

        private AssetSettings GetSettings(int farmId)
        {
            // With several rows for one farm the first one returned is used; with none, null.
            return _database.Query<AssetSettings>("select * from AssetSettings where as_frm_id = ?", farmId).FirstOrDefault();
        }

        #endregion

        #region Data

        /// <summary>
        /// Reads the cloud's last-modified time per entity kind. The rows are tagged with the farm
        /// and returned; nothing is written here.
        /// </summary>
        public async Task<SyncResult<List<CFLastModifiedEntity>>> LastModifiedEntitiesSync(string cfToken, int farmId)
        {
            var result = new SyncResult<List<CFLastModifiedEntity>>();
            var response = await GetAsync(cfToken, farmId, "lastModified");
            if (response.IsSuccess)
            {
                // ToUniversalTime treats a parsed local or unspecified time as local and leaves a
                // UTC time as it is.
                result.Value = JArray.Parse(response.Value).Select(x => new CFLastModifiedEntity()
                {
                    cflm_frm_id = farmId,
                    cflm_entity = (string)x["entity"],
                    cflm_lastUpdatedUTC = ((DateTime)x["lastUpdatedUTC"]).ToUniversalTime()
                }).ToList();
            }
            else
            {
                result.ResultCode = response.ResultCode;
                result.ErrorMessage = response.ErrorMessage;
            }
            return result;
        }

        /// <summary>
        /// Replaces the farm's assets and asset groups, and adds the asset types, makes and icons
        /// the farm's assets use.
        /// </summary>
        public async Task<SyncResult> AssetSync(string cfToken, int farmId)
        {
            var response = await GetAsync(cfToken, farmId, "assets");
            // A failed GET is returned as it is, before anything is parsed or written.
            if (!response.IsSuccess)
                return response;

            // The body is one object holding assets, groups, types, makes and icons arrays.
            var data = JObject.Parse(response.Value);
            var assets = data["assets"].ToObject<List<Asset>>();
            var groups = data["groups"].ToObject<List<AssetGroup>>();
            using (var db = _database.GetSyncDatabase())
            {
                // The deletes and inserts share one transaction, which is committed only after the
                // lookups are written too.
                db.BeginTransaction();
                db.Execute("delete from Asset where as_frm_id = ?", farmId);
                db.Execute("delete from AssetGroup where ag_frm_id = ?", farmId);
                // Server rows are stamped with the local farm id so the farm-scoped deletes find
                // them on the next sync.
                foreach (var asset in assets)
                    asset.as_frm_id = farmId;
                foreach (var group in groups)
                    group.ag_frm_id = farmId;
                db.InsertAll(assets);
                db.InsertAll(groups);
                // Lookup rows are not tied to a farm. Only rows whose keys came back are deleted
                // and inserted again, so other rows stay.
                ReplaceLookup(db, data["types"].ToObject<List<AssetType>>(), "delete from AssetType where ast_id = ?", x => x.ast_id);
                ReplaceLookup(db, data["makes"].ToObject<List<AssetMake>>(), "delete from AssetMake where am_code = ?", x => x.am_code);
                ReplaceLookup(db, data["icons"].ToObject<List<AssetIcon>>(), "delete from AssetIcon where asi_id = ?", x => x.asi_id);
                db.Commit();
            }
            // The count covers assets only, not groups or lookups.
            return Done("Assets", assets.Count);
        }

        public async Task<SyncResult> AssetStatusSync(string cfToken, int farmId)
        {
            var response = await GetAsync(cfToken, farmId, "assetStatuses");
            if (!response.IsSuccess)
                return response;

            var statuses = JsonConvert.DeserializeObject<List<AssetStatus>>(response.Value);
            using (var db = _database.GetSyncDatabase())
            {
                db.BeginTransaction();
                // Same replace-by-farm steps as assets: delete the farm's rows, stamp the new ones
                // with farmId and insert them, all in one transaction.
                db.Execute("delete from AssetStatus where ass_frm_id = ?", farmId);
                foreach (var status in statuses)
                    status.ass_frm_id = farmId;
                db.InsertAll(statuses);
                db.Commit();
            }
            return Done("Asset statuses", statuses.Count);
        }

        public async Task<SyncResult> FarmImplementSync(string cfToken, int farmId)
        {
            var response = await GetAsync(cfToken, farmId, "implements");
            if (!response.IsSuccess)
                return response;

            var implements = JsonConvert.DeserializeObject<List<FarmImplement>>(response.Value);
            using (var db = _database.GetSyncDatabase())
            {
                db.BeginTransaction();
                db.Execute("delete from FarmImplement where impl_frm_id = ?", farmId);
                foreach (var implement in implements)
                    implement.impl_frm_id = farmId;
                db.InsertAll(implements);
                db.Commit();
            }
            return Done("Implements", implements.Count);
        }

        public async Task<SyncResult> FieldImageryOrderSync(string cfToken, int farmId)
        {
            var response = await GetAsync(cfToken, farmId, "imageryOrders");
            if (!response.IsSuccess)
                return response;

            var orders = JsonConvert.DeserializeObject<List<FieldImageryOrder>>(response.Value);
            foreach (var order in orders)
                order.fio_frm_id = farmId;
            // Imagery orders and task coverage are written by the model's own InsertOrReplace, and
            // the count reported is the one it returns.
            var inserted = FieldImageryOrder.InsertOrReplace(orders, farmId);
            return Done("Imagery orders", inserted);
        }

        public async Task<SyncResult> FieldTaskCoverageSync(string cfToken, int farmId)
        {
            var response = await GetAsync(cfToken, farmId, "taskCoverage");
            if (!response.IsSuccess)
                return response;

            var coverage = JsonConvert.DeserializeObject<List<FieldTaskCoverage>>(response.Value);
            foreach (var item in coverage)
                item.ftc_farm_id = farmId;
            var inserted = FieldTaskCoverage.InsertOrReplace(coverage, farmId);
            return Done("Task coverage", inserted);
        }

        /// <summary>
        /// The delete statement runs once per item with its key as the only parameter, so it must
        /// hold one '?'. Then all items are inserted. For example, types with ast_id 3 and 7 delete
        /// rows 3 and 7 and insert both again.
        /// </summary>
        private static void ReplaceLookup<T>(ISyncDatabase db, List<T> items, string delete, Func<T, object> key)
        {
            foreach (var item in items)
                db.Execute(delete, key(item));
            db.InsertAll(items);
        }

        private static SyncResult Done(string what, int count)
        {
            // A success also carries a message: Done("Assets", 12) puts "CFDataSync: Assets synced
            // (12)" in ErrorMessage.
            return new SyncResult()
            {
                ResultCode = SyncResultCode.Success,
                ErrorMessage = string.Format("CFDataSync: {0} synced ({1})", what, count)
            };
        }

        /// <summary>
        /// GET api/v1/farms/{farmId}/{entity} at the connected-farm sync server with the bearer
        /// token; the body comes back as text. A 401 gives Unauthorized, other failures Error.
        /// </summary>
        private async Task<SyncResult<string>> GetAsync(string cfToken, int farmId, string entity)
        {
            var result = new SyncResult<string>();
            try
            {
                // Each call builds its own client and disposes it when the call ends.
                using (var client = new HttpClient(new NativeMessageHandler()))
                {
                    client.BaseAddress = new Uri(_syncServerUrl);
                    client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", cfToken);

                    // The relative path is resolved against _syncServerUrl, so a base address with
                    // a path keeps that path only when it ends in '/'. Farm 5 with "assets"
                    // requests api/v1/farms/5/assets.
                    using (var response = await client.GetAsync(string.Format("api/v1/farms/{0}/{1}", farmId, entity), CancellationToken.None))
                    {
                        // The body is read before the status check so a failure's message can
                        // include the server's text.
                        var content = await response.Content.ReadAsStringAsync();
                        if (response.IsSuccessStatusCode)
                        {
                            result.ResultCode = SyncResultCode.Success;
                            result.Value = content;
                        }
                        else
                        {
                            // Only 401 maps to Unauthorized; every other non-success status
                            // becomes Error.
                            result.ResultCode = response.StatusCode == System.Net.HttpStatusCode.Unauthorized ? SyncResultCode.Unauthorized : SyncResultCode.Error;
                            result.ErrorMessage = "CFDataSync: " + entity + ": " + content;
                        }
                    }
                }
            }
            catch (HttpRequestException ex)
            {
                // Only HttpRequestException becomes an Error result; any other exception reaches
                // the caller.
                result.ResultCode = SyncResultCode.Error;
                result.ErrorMessage = "CFDataSync: " + entity + ": " + ex.Message;
            }
            return result;
        }

        #endregion
    }
}
