using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace Mitevex.Core.Tests
{
    /// <summary>
    /// Stand-in tile/legend image server on 127.0.0.1 at a free port: answers every GET with the
    /// given bytes as image/png and keeps the last request's path and Authorization header.
    /// </summary>
    public sealed class ImageServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly byte[] image;

        public string BaseUrl { get; }
        public string LastPathAndQuery { get; private set; }
        public string LastAuthorization { get; private set; }

        public ImageServer(byte[] image)
        {
            this.image = image;
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = $"http://127.0.0.1:{port}";
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (Exception) { return; }
                LastPathAndQuery = Uri.UnescapeDataString(context.Request.Url.PathAndQuery);
                LastAuthorization = context.Request.Headers["Authorization"];
                context.Response.ContentType = "image/png";
                context.Response.ContentLength64 = image.Length;
                await context.Response.OutputStream.WriteAsync(image, 0, image.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            listener.Stop();
            listener.Close();
        }
    }
}
