// Stands in for the app's cloud servers (sync service, data center, connected-farm cloud, icon
// host): a small HTTP server on 127.0.0.1 whose state is seeded from a data file.
using System;
using System.IO;

namespace CalraTroSyncServer
{
    /// <summary>
    /// Usage: CalraTroSyncServer &lt;port&gt; [seed.json]. Serves until Ctrl+C or SIGTERM.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: CalraTroSyncServer <port> [seed.json]");
                return 2;
            }
            var seed = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "seed.json");
            using (var server = new SyncServer(ServerState.Load(seed)))
            {
                server.Start(port);
                Console.WriteLine("listening on " + server.BaseUrl);
                server.WaitForShutdown();
            }
            return 0;
        }
    }
}
