// Stands in for the app's cloud servers (sync service, data center, connected-farm cloud, icon
// host): the server's data, seeded from a JSON file and changed only through the requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace CalraTroSyncServer
{
    /// <summary>
    /// Accounts, sign-in tokens, table rows with row versions, deletes, files and the
    /// connected-farm data of each farm. Every change takes the next row version.
    /// </summary>
    public class ServerState
    {
        private readonly object _lock = new object();
        private long _version;
        private readonly List<JObject> _accounts = new List<JObject>();
        private readonly Dictionary<string, JObject> _tokens = new Dictionary<string, JObject>();
        private readonly Dictionary<string, JObject> _cfTokens = new Dictionary<string, JObject>();
        private readonly Dictionary<string, string> _keys = new Dictionary<string, string>();
        private readonly Dictionary<string, List<JObject>> _rows = new Dictionary<string, List<JObject>>();
        private readonly List<JObject> _deletes = new List<JObject>();
        private readonly Dictionary<string, byte[]> _files = new Dictionary<string, byte[]>();
        private readonly Dictionary<int, JObject> _connectedFarms = new Dictionary<int, JObject>();

        /// <summary>
        /// Sync and file statistics the clients posted.
        /// </summary>
        public List<JObject> SyncInfos { get; } = new List<JObject>();

        public static ServerState Load(string seedFile)
        {
            var seed = JObject.Parse(File.ReadAllText(seedFile));
            var state = new ServerState();
            foreach (JObject account in seed["accounts"])
                state._accounts.Add(account);
            foreach (var key in (JObject)seed["keys"])
                state._keys[key.Key] = (string)key.Value;
            foreach (var table in (JObject)seed["tables"])
            {
                foreach (JObject row in table.Value)
                {
                    if (row["sys_row_id"] == null)
                        row["sys_row_id"] = Guid.NewGuid().ToString();
                    row["sys_row_version"] = state.NextVersion();
                    state.Rows(table.Key).Add(row);
                }
            }
            foreach (var file in (JObject)seed["files"])
                state._files[file.Key] = Convert.FromBase64String((string)file.Value);
            foreach (var farm in (JObject)seed["connectedFarms"])
            {
                // Connected-farm rows are stored by the app under their own sys_row_id.
                foreach (var row in ((JObject)farm.Value).Descendants().OfType<JObject>().Where(x => x.Parent is JArray && x["sys_row_id"] == null).ToList())
                    row["sys_row_id"] = Guid.NewGuid().ToString();
                state._connectedFarms[int.Parse(farm.Key)] = (JObject)farm.Value;
            }
            return state;
        }

        public long Version
        {
            get { lock (_lock) return _version; }
        }

        #region Accounts

        /// <summary>
        /// The account with this user name and password, with a new token, or null.
        /// </summary>
        public JObject SignIn(string username, string password, out string token)
        {
            lock (_lock)
            {
                token = null;
                var account = _accounts.FirstOrDefault(x => (string)x["Username"] == username && (string)x["Password"] == password);
                if (account != null)
                {
                    token = Guid.NewGuid().ToString("N");
                    _tokens[token] = account;
                }
                return account;
            }
        }

        public JObject GetAccount(string token)
        {
            lock (_lock)
            {
                return token != null && _tokens.TryGetValue(token, out var account) ? account : null;
            }
        }

        public static JObject AccountInfo(JObject account)
        {
            return new JObject
            {
                ["AccountId"] = account["AccountId"],
                ["AccountName"] = account["AccountName"],
                ["AccountEmail"] = account["AccountEmail"]
            };
        }

        /// <summary>
        /// A connected-farm token for the farm, valid for an hour: three dot-separated parts whose
        /// middle one holds the claims.
        /// </summary>
        public JObject ExchangeConnectedFarmToken(JObject account, int farmId, out bool noActiveFarm)
        {
            lock (_lock)
            {
                noActiveFarm = !Farms(account).Contains(farmId) || !_connectedFarms.ContainsKey(farmId);
                if (noActiveFarm)
                    return null;
                return IssueConnectedFarmToken(account, farmId);
            }
        }

        /// <summary>
        /// Connected-farm sign-in with user name and password; the token covers the account's
        /// first connected farm, or the one with the organization id.
        /// </summary>
        public JObject ConnectedFarmSignIn(string username, string password, int orgId)
        {
            lock (_lock)
            {
                var account = _accounts.FirstOrDefault(x => (string)x["Username"] == username && (string)x["Password"] == password);
                if (account == null)
                    return null;
                var farmId = Farms(account).Where(x => _connectedFarms.ContainsKey(x))
                    .FirstOrDefault(x => orgId == 0 || (int)_connectedFarms[x]["orgId"] == orgId);
                return farmId == 0 ? null : IssueConnectedFarmToken(account, farmId);
            }
        }

        private JObject IssueConnectedFarmToken(JObject account, int farmId)
        {
            var claims = new JObject
            {
                ["sub"] = account["AccountId"],
                ["farm"] = farmId,
                ["exp"] = DateTimeOffset.UtcNow.AddHours(1).ToUnixTimeSeconds()
            };
            var token = Encode("{\"typ\":\"JWT\"}") + "." + Encode(claims.ToString(Newtonsoft.Json.Formatting.None)) + "." + Guid.NewGuid().ToString("N");
            _cfTokens[token] = new JObject { ["account"] = account, ["farm"] = farmId };
            var organizations = new JObject();
            foreach (var id in Farms(account).Where(x => _connectedFarms.ContainsKey(x)))
                organizations[(string)_connectedFarms[id]["orgId"]] = (string)_connectedFarms[id]["orgName"];
            return new JObject
            {
                ["AccountId"] = account["AccountId"],
                ["AccountName"] = account["AccountName"],
                ["AccountEmail"] = account["AccountEmail"],
                ["access_token"] = token,
                ["organizations"] = organizations,
                ["primaryOrgID"] = _connectedFarms[farmId]["orgId"],
                ["CurrentOrganizationName"] = _connectedFarms[farmId]["orgName"],
                ["CurrentOrganizationId"] = _connectedFarms[farmId]["orgId"]
            };
        }

        private static string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        /// <summary>
        /// The connected-farm data of one entity ("lastModified", "assets", "assetStatuses",
        /// "implements", "imageryOrders", "taskCoverage"), or null when the token does not cover
        /// the farm.
        /// </summary>
        public JToken GetConnectedFarmData(string cfToken, int farmId, string entity)
        {
            lock (_lock)
            {
                if (cfToken == null || !_cfTokens.TryGetValue(cfToken, out var grant) || (int)grant["farm"] != farmId)
                    return null;
                var farm = _connectedFarms[farmId];
                if (entity == "lastModified")
                    return new JArray(((JObject)farm["lastModified"]).Properties().Select(x => new JObject { ["entity"] = x.Name, ["lastUpdatedUTC"] = x.Value }));
                return farm[entity];
            }
        }

        private static List<int> Farms(JObject account)
        {
            return account["farms"].Select(x => (int)x).ToList();
        }

        #endregion

        #region Tables

        private List<JObject> Rows(string table)
        {
            if (!_rows.TryGetValue(table, out var rows))
                _rows[table] = rows = new List<JObject>();
            return rows;
        }

        private string NextVersion()
        {
            return Convert.ToBase64String(ToRowVersion(++_version));
        }

        public static byte[] ToRowVersion(long version)
        {
            var bytes = BitConverter.GetBytes(version);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return bytes;
        }

        public static long FromRowVersion(string base64)
        {
            if (string.IsNullOrEmpty(base64))
                return 0;
            var bytes = Convert.FromBase64String(base64);
            if (BitConverter.IsLittleEndian)
                Array.Reverse(bytes);
            return BitConverter.ToInt64(bytes, 0);
        }

        /// <summary>
        /// A row is the account's when it names none of the account's farms' ids or one of them;
        /// the farm is the value of frm_id or of a column ending in _frm_id.
        /// </summary>
        private static bool Visible(JObject account, JObject row)
        {
            var farm = row.Properties().FirstOrDefault(x => x.Name == "frm_id" || x.Name.EndsWith("_frm_id"));
            if (farm == null || farm.Value.Type == JTokenType.Null)
                return true;
            return Farms(account).Contains((int)farm.Value);
        }

        public bool IsTable(string table)
        {
            return _keys.ContainsKey(table);
        }

        public List<JObject> GetRows(JObject account, string table, long after)
        {
            lock (_lock)
            {
                return Rows(table).Where(x => FromRowVersion((string)x["sys_row_version"]) > after && Visible(account, x))
                    .Select(x => (JObject)x.DeepClone()).ToList();
            }
        }

        /// <summary>
        /// Stores a new row. A key of zero or below, the client's temporary key, is replaced by
        /// the next key of the table.
        /// </summary>
        public JObject AddRow(string table, JObject row)
        {
            lock (_lock)
            {
                var key = _keys[table];
                var rows = Rows(table);
                if (key != null && (row[key] == null || row[key].Type == JTokenType.Null || (long)row[key] <= 0))
                    row[key] = rows.Select(x => (long?)x[key] ?? 0).DefaultIfEmpty(0).Max() + 1;
                if (row["sys_row_id"] == null || (Guid)row["sys_row_id"] == Guid.Empty)
                    row["sys_row_id"] = Guid.NewGuid().ToString();
                row["sys_row_version"] = NextVersion();
                rows.Add(row);
                return (JObject)row.DeepClone();
            }
        }

        /// <summary>
        /// Replaces a row. Null when no such row exists; conflict is set when the client's row
        /// version is not the stored one, i.e. the row changed since the client got it.
        /// </summary>
        public JObject UpdateRow(string table, Guid sysRowId, JObject row, out bool conflict)
        {
            lock (_lock)
            {
                conflict = false;
                var rows = Rows(table);
                var index = rows.FindIndex(x => (Guid)x["sys_row_id"] == sysRowId);
                if (index < 0)
                    return null;
                if ((string)rows[index]["sys_row_version"] != (string)row["sys_row_version"])
                {
                    conflict = true;
                    return null;
                }
                row["sys_row_id"] = sysRowId.ToString();
                row["sys_row_version"] = NextVersion();
                rows[index] = row;
                return (JObject)row.DeepClone();
            }
        }

        /// <summary>
        /// Sets one column of the row with this key and gives the row the next row version.
        /// </summary>
        public void SetValue(string table, long key, string column, JToken value)
        {
            lock (_lock)
            {
                var row = Rows(table).FirstOrDefault(x => (long?)x[_keys[table]] == key);
                if (row != null)
                {
                    row[column] = value;
                    row["sys_row_version"] = NextVersion();
                }
            }
        }

        public bool DeleteRow(string table, Guid sysRowId)
        {
            lock (_lock)
            {
                var rows = Rows(table);
                var index = rows.FindIndex(x => (Guid)x["sys_row_id"] == sysRowId);
                if (index < 0)
                    return false;
                rows.RemoveAt(index);
                _deletes.Add(new JObject { ["table_name"] = table, ["sys_row_id"] = sysRowId.ToString(), ["version"] = ++_version });
                return true;
            }
        }

        public List<JObject> GetDeletes(string table, long after)
        {
            lock (_lock)
            {
                return _deletes.Where(x => (string)x["table_name"] == table && (long)x["version"] > after)
                    .Select(x => new JObject { ["table_name"] = x["table_name"], ["sys_row_id"] = x["sys_row_id"] }).ToList();
            }
        }

        /// <summary>
        /// Each table changed after the row version, with its latest row version.
        /// </summary>
        public List<JObject> GetSyncPoints(JObject account, long after)
        {
            lock (_lock)
            {
                var latest = new Dictionary<string, long>();
                foreach (var table in _rows)
                    foreach (var row in table.Value.Where(x => Visible(account, x)))
                        latest[table.Key] = Math.Max(latest.TryGetValue(table.Key, out var v) ? v : 0, FromRowVersion((string)row["sys_row_version"]));
                foreach (var delete in _deletes)
                    latest[(string)delete["table_name"]] = Math.Max(latest.TryGetValue((string)delete["table_name"], out var v) ? v : 0, (long)delete["version"]);
                return latest.Where(x => x.Value > after)
                    .Select(x => new JObject { ["table_name"] = x.Key, ["sys_row_version"] = Convert.ToBase64String(ToRowVersion(x.Value)) }).ToList();
            }
        }

        #endregion

        #region Files

        public byte[] GetFile(string path)
        {
            lock (_lock)
            {
                return _files.TryGetValue(path, out var bytes) ? bytes : null;
            }
        }

        public void PutFile(string path, byte[] bytes)
        {
            lock (_lock)
            {
                _files[path] = bytes;
            }
        }

        #endregion
    }
}
