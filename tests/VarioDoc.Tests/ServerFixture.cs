using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Brimeto.JaldaVik;
using SoapServers;

namespace ServiceClients.Tests
{
    /// <summary>
    /// Starts the stand-in SOAP services with their seed accounts on a free 127.0.0.1 port and
    /// points the clients' endpoint settings at it.
    /// </summary>
    public sealed class ServerFixture : IDisposable
    {
        private readonly SoapHost _host;
        private readonly string _settings = Path.GetTempFileName();

        public ServerFixture()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _host = new SoapHost(port, XElement.Load(Path.Combine(AppContext.BaseDirectory, "seed.xml")));
            _host.Start();
            File.WriteAllText(_settings, File.ReadAllText(EndpointSettings.FilePath).Replace("127.0.0.1:8731/", "127.0.0.1:" + port + "/"));
            EndpointSettings.FilePath = _settings;
        }

        public void Dispose()
        {
            _host.Dispose();
            File.Delete(_settings);
        }
    }
}
