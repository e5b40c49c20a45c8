// Stands in for the app's cloud servers (sync service, data center, connected-farm cloud, icon
// host): the HTTP side, speaking the protocol of the app's sync client.
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CalraTroSyncServer
{
    /// <summary>
    /// Routes: v1/Account (sign-in, token check), v1/Sync, v1/SyncDelete/{table}, v1/{table}[/{id}]
    /// (rows, with the sys_row_version header), v1/DataSyncInfo, v1/FileSyncInfo,
    /// v1/ContactImage/..., v1/File/... (downloads and multipart uploads),
    /// SeldeTro/Exchange/ConnectedFarm/Mobile, ClientApplication/v1/UserSessions,
    /// api/v1/farms/{farmId}/{entity} and dist/assets/... (vehicle icons).
    /// </summary>
    public class SyncServer : IDisposable
    {
        private readonly ServerState _state;
        private WebApplication _app;

        public SyncServer(ServerState state)
        {
            _state = state;
        }

        public ServerState State
        {
            get { return _state; }
        }

        public string BaseUrl { get; private set; }

        /// <summary>
        /// Listens on 127.0.0.1; port 0 takes a free one.
        /// </summary>
        public void Start(int port)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            _app = builder.Build();
            Map(_app);
            _app.StartAsync().Wait();
            BaseUrl = _app.Urls.First() + "/";
        }

        /// <summary>
        /// Blocks until Ctrl+C or SIGTERM stops the server.
        /// </summary>
        public void WaitForShutdown()
        {
            _app.Lifetime.ApplicationStopping.WaitHandle.WaitOne();
        }

        public void Dispose()
        {
            if (_app != null)
            {
                _app.StopAsync().Wait();
                ((IDisposable)_app).Dispose();
                _app = null;
            }
        }

        private void Map(WebApplication app)
        {
            app.MapPost("/v1/Account", async context =>
            {
                var body = await ReadJson(context);
                var account = _state.SignIn((string)body["Username"], (string)body["Password"], out var token);
                if (account == null)
                {
                    await Text(context, 401, "Invalid user name or password");
                    return;
                }
                context.Response.Headers["Authorization"] = "Bearer " + token;
                await Json(context, 200, ServerState.AccountInfo(account));
            });
            app.MapGet("/v1/Account", async context =>
            {
                var account = Account(context);
                if (account == null)
                    await Text(context, 401, "Invalid token");
                else
                    await Json(context, 200, ServerState.AccountInfo(account));
            });
            app.MapGet("/v1/Sync", context => Authorized(context, account =>
                Json(context, 200, new JArray(_state.GetSyncPoints(account, RowVersion(context))))));
            app.MapGet("/v1/SyncDelete/{table}", context => Authorized(context, account =>
                Json(context, 200, new JArray(_state.GetDeletes((string)context.Request.RouteValues["table"], RowVersion(context))))));
            app.MapPost("/v1/DataSyncInfo", context => Authorized(context, async account =>
            {
                _state.SyncInfos.Add(await ReadJson(context));
                context.Response.StatusCode = 201;
            }));
            app.MapPost("/v1/FileSyncInfo", context => Authorized(context, async account =>
            {
                _state.SyncInfos.Add(await ReadJson(context));
                context.Response.StatusCode = 201;
            }));

            app.MapGet("/v1/ContactImage/{farm:int}/{contact:int}", context => Authorized(context, account =>
                File(context, "ContactImage/" + context.Request.RouteValues["farm"] + "/" + context.Request.RouteValues["contact"])));
            app.MapPost("/v1/ContactImage/{farm:int}/{contact:int}", context => Authorized(context, async account =>
            {
                var form = await context.Request.ReadFormAsync();
                var file = form.Files["file"];
                if (file == null)
                {
                    await Text(context, 400, "No file");
                    return;
                }
                var contact = (string)context.Request.RouteValues["contact"];
                _state.PutFile("ContactImage/" + context.Request.RouteValues["farm"] + "/" + contact, await Bytes(file));
                // The client renames the photo to the contact id plus its extension (e.g. 5.jpg)
                // only in its own store, so the contact row records that name here, with a new
                // row version that other devices download.
                _state.SetValue("FarmContact", long.Parse(contact), "fcn_picture", contact + Path.GetExtension(file.FileName));
                context.Response.StatusCode = 201;
            }));
            app.MapGet("/v1/File/{farm:int}/{year:int}/{field:int}/thumb", context => Authorized(context, account =>
                File(context, context.Request.Path.Value.Substring("/v1/".Length))));
            app.MapGet("/v1/File/{farm:int}/{year:int}/{field:int}/{type}/{id:int}", context => Authorized(context, account =>
                File(context, context.Request.Path.Value.Substring("/v1/".Length) + "/" + context.Request.Query["file"])));
            app.MapPost("/v1/File/{farm:int}/{year:int}/{field:int}/{type}/{reference:int}", context => Authorized(context, async account =>
            {
                var form = await context.Request.ReadFormAsync();
                var file = form.Files["file"];
                if (file == null)
                {
                    await Text(context, 400, "No file");
                    return;
                }
                var values = context.Request.RouteValues;
                _state.PutFile(context.Request.Path.Value.Substring("/v1/".Length) + "/" + file.FileName, await Bytes(file));
                // The uploaded report image becomes a FarmFile row, which the client downloads
                // with its next sync of the FarmFile table.
                _state.AddRow("FarmFile", new JObject
                {
                    ["fil_id"] = 0,
                    ["fil_frm_id"] = int.Parse((string)values["farm"]),
                    ["fil_fld_id"] = int.Parse((string)values["field"]),
                    ["fil_crop_year"] = int.Parse((string)values["year"]),
                    ["fil_type"] = (string)values["type"],
                    ["fil_ref_id"] = int.Parse((string)values["reference"]),
                    ["fil_filename"] = file.FileName,
                    ["fil_file_size"] = file.Length,
                    // The client sends the comment as a part with a file name, so it comes among
                    // the files.
                    ["fil_description"] = form.Files["file_comment"] != null ? Encoding.UTF8.GetString(await Bytes(form.Files["file_comment"])) : (string)form["file_comment"],
                    ["fil_date"] = DateTime.UtcNow
                });
                context.Response.StatusCode = 201;
            }));

            app.MapGet("/SeldeTro/Exchange/ConnectedFarm/Mobile", context => Authorized(context, async account =>
            {
                if (!int.TryParse(context.Request.Query["farmId"], out var farmId))
                {
                    await Text(context, 400, "farmId");
                    return;
                }
                var info = _state.ExchangeConnectedFarmToken(account, farmId, out var noActiveFarm);
                if (noActiveFarm)
                    await Text(context, 500, "No active connected farm for farm " + farmId);
                else
                    await Json(context, 200, info);
            }));
            app.MapPost("/ClientApplication/v1/UserSessions", async context =>
            {
                var body = context.Request.ContentLength > 0 ? await ReadJson(context) : new JObject();
                int.TryParse(context.Request.Query["orgId"], out var orgId);
                var info = _state.ConnectedFarmSignIn((string)body["Username"], (string)body["Password"], orgId);
                if (info == null)
                    await Text(context, 401, "Invalid user name or password");
                else
                    await Json(context, 200, info);
            });
            app.MapGet("/api/v1/farms/{farm:int}/{entity}", async context =>
            {
                var data = _state.GetConnectedFarmData(Token(context), int.Parse((string)context.Request.RouteValues["farm"]), (string)context.Request.RouteValues["entity"]);
                if (data == null)
                    await Text(context, 401, "Invalid token");
                else
                    await Json(context, 200, data);
            });
            app.MapGet("/dist/assets/{**path}", context => File(context, context.Request.Path.Value.Substring(1)));

            app.MapGet("/v1/{table}", context => Table(context, async (account, table) =>
            {
                // The version is read before the rows, so a change made in between is sent again
                // next time rather than skipped.
                var version = _state.Version;
                var rows = _state.GetRows(account, table, RowVersion(context));
                context.Response.Headers["sys_row_version"] = Convert.ToBase64String(ServerState.ToRowVersion(version));
                await Json(context, 200, new JArray(rows));
            }));
            app.MapPost("/v1/{table}", context => Table(context, async (account, table) =>
                await Json(context, 201, _state.AddRow(table, await ReadJson(context)))));
            app.MapPut("/v1/{table}/{id:guid}", context => Table(context, async (account, table) =>
            {
                var row = _state.UpdateRow(table, Guid.Parse((string)context.Request.RouteValues["id"]), await ReadJson(context), out var conflict);
                if (conflict)
                    await Text(context, 409, "The row changed on the server");
                else if (row == null)
                    await Text(context, 404, "No such row");
                else
                    await Json(context, 200, row);
            }));
            app.MapDelete("/v1/{table}/{id:guid}", context => Table(context, async (account, table) =>
            {
                // The client counts 200, 201 and 204 as a done delete; this server answers 201.
                if (_state.DeleteRow(table, Guid.Parse((string)context.Request.RouteValues["id"])))
                    context.Response.StatusCode = 201;
                else
                    await Text(context, 404, "No such row");
            }));
        }

        private JObject Account(HttpContext context)
        {
            return _state.GetAccount(Token(context));
        }

        /// <summary>
        /// The value after the scheme of the Authorization header, whatever the scheme.
        /// </summary>
        private static string Token(HttpContext context)
        {
            var header = (string)context.Request.Headers["Authorization"];
            if (string.IsNullOrEmpty(header))
                return null;
            var space = header.IndexOf(' ');
            return space < 0 ? header : header.Substring(space + 1);
        }

        private async Task Authorized(HttpContext context, Func<JObject, Task> handler)
        {
            var account = Account(context);
            if (account == null)
                await Text(context, 401, "Invalid token");
            else
                await handler(account);
        }

        private Task Table(HttpContext context, Func<JObject, string, Task> handler)
        {
            return Authorized(context, async account =>
            {
                var table = (string)context.Request.RouteValues["table"];
                if (!_state.IsTable(table))
                    await Text(context, 404, "No such table: " + table);
                else
                    await handler(account, table);
            });
        }

        private static long RowVersion(HttpContext context)
        {
            return ServerState.FromRowVersion(context.Request.Headers["sys_row_version"]);
        }

        private async Task File(HttpContext context, string path)
        {
            var bytes = _state.GetFile(path);
            if (bytes == null)
            {
                await Text(context, 404, "No such file");
                return;
            }
            context.Response.StatusCode = 200;
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength = bytes.Length;
            await context.Response.Body.WriteAsync(bytes, 0, bytes.Length);
        }

        private static async Task<byte[]> Bytes(IFormFile file)
        {
            using (var stream = new MemoryStream())
            {
                await file.CopyToAsync(stream);
                return stream.ToArray();
            }
        }

        private static async Task<JObject> ReadJson(HttpContext context)
        {
            using (var reader = new StreamReader(context.Request.Body, Encoding.UTF8))
            {
                return JObject.Parse(await reader.ReadToEndAsync());
            }
        }

        private static async Task Json(HttpContext context, int status, JToken body)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            await context.Response.WriteAsync(body.ToString(Formatting.None));
        }

        private static async Task Text(HttpContext context, int status, string text)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain";
            await context.Response.WriteAsync(text);
        }
    }
}
