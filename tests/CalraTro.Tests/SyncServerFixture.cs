using System;
using System.IO;
using System.Linq;
using CalraTro;
using CalraTroSyncServer;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;
using Newtonsoft.Json.Linq;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CalraTro.Tests
{
    /// <summary>
    /// A stand-in sync server on a free port of 127.0.0.1, seeded from its data file, and an empty
    /// data folder laid out like the app's; both go away with the fixture.
    /// </summary>
    public class SyncServerFixture : IDisposable
    {
        private readonly string _root;

        public SyncServer Server { get; }
        public string Url { get { return Server.BaseUrl; } }
        public string DataFolder { get; }

        public SyncServerFixture()
        {
            Server = new SyncServer(ServerState.Load(Path.Combine(AppContext.BaseDirectory, "seed.json")));
            Server.Start(0);
            _root = Path.Combine(Path.GetTempPath(), "calratro-" + Guid.NewGuid().ToString("N"));
            DataFolder = Path.Combine(_root, ViewModelBag.ROOT_FOLDER_NAME, "Data", "grower");
        }

        /// <summary>
        /// Signs in and opens the grower's store, built from the server on first use.
        /// </summary>
        public CalraTrohronizer Open(long lastOrgRowVersion = 0)
        {
            var sync = new CalraTrohronizer() { SyncServerUrl = Url };
            Assert.True(sync.Initialize(DataFolder, "grower", "wheat", 77, lastOrgRowVersion), sync.LastError);
            return sync;
        }

        public CloudSynchronizer Cloud()
        {
            return new CloudSynchronizer(Database.Instance, DataFolder, Url, null, null, null, Url, Url);
        }

        public string SignIn(CloudSynchronizer cloud)
        {
            return cloud.GetAccessTokenAsync("grower", "wheat").Result.Value.AccessToken;
        }

        /// <summary>
        /// The server's rows of a table as the grower sees them.
        /// </summary>
        public JObject[] ServerRows(string table)
        {
            var account = Server.State.SignIn("grower", "wheat", out _);
            return Server.State.GetRows(account, table, 0).ToArray();
        }

        public void Dispose()
        {
            Server.Dispose();
            if (Directory.Exists(_root))
                Directory.Delete(_root, true);
        }
    }
}
