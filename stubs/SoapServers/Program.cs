// Stand-in start: runs the stand-in SOAP services (VarioDoc, GreatAg, CaldaVex) on 127.0.0.1.
using System;
using System.IO;
using System.Threading;
using System.Xml.Linq;

namespace SoapServers
{
    public static class Program
    {
        /// <summary>
        /// Usage: SoapServers port [seed.xml]. Serves until stopped (Ctrl+C or SIGTERM).
        /// </summary>
        public static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string seed = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "seed.xml");
            var stopped = new ManualResetEventSlim();
            Console.CancelKeyPress += (sender, e) => { e.Cancel = true; stopped.Set(); };
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => stopped.Set();
            using (var host = new SoapHost(port, XElement.Load(seed)))
            {
                host.Start();
                Console.WriteLine("Serving VarioDoc, GreatAg and CaldaVex on http://127.0.0.1:{0}/", port);
                stopped.Wait();
            }
        }
    }
}
