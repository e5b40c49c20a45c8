// Stand-in for the tile/legend/thumbnail image server: the program. Usage: <port> <folder>
using System;
using System.Threading;

namespace TileImageServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: <port> <folder of images>");
                return 2;
            }
            using (var server = new ImageServer(args[1], int.Parse(args[0])))
            {
                var stop = new ManualResetEventSlim();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
                Console.WriteLine("listening on " + server.BaseUrl + "/");
                stop.Wait();
            }
            return 0;
        }
    }
}
