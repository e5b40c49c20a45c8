// Stand-in for the tile/legend/thumbnail image server of the connected-farm cloud, which can't be
// had here. It serves the image files of one folder on 127.0.0.1: the URL path names the file
// (/ndvi/legend.png -> <folder>/ndvi/legend.png), the query is ignored; a missing file is a 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

namespace TileImageServer
{
    /// <summary>
    /// Image server over a folder; keeps the last request's path, query and Authorization header.
    /// </summary>
    public sealed class ImageServer : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string folder;

        public string BaseUrl { get; }
        public string LastPathAndQuery { get; private set; }
        public string LastAuthorization { get; private set; }

        /// <summary>Starts serving <paramref name="folder"/> on the port (0: a free one).</summary>
        public ImageServer(string folder, int port = 0)
        {
            this.folder = Path.GetFullPath(folder);
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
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
                var file = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                if (file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file))
                {
                    var image = File.ReadAllBytes(file);
                    context.Response.ContentType = "image/png";
                    context.Response.ContentLength64 = image.Length;
                    await context.Response.OutputStream.WriteAsync(image, 0, image.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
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
