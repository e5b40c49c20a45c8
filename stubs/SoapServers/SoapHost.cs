// Stand-in plumbing: the HTTP host of the stand-in SOAP services, bound to 127.0.0.1.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Linq;

namespace SoapServers
{
    /// <summary>
    /// Serves the stand-in services over SOAP 1.1 on http://127.0.0.1:port/: VarioDoc at
    /// /VarioDoc/Basic and /VarioDoc/Pro, GreatAg at /GreatAg and CaldaVex at /CaldaVex.
    /// </summary>
    public class SoapHost : IDisposable
    {
        public static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private readonly HttpListener _listener = new HttpListener();
        private readonly Dictionary<string, ISoapService> _services;

        public SoapHost(int port, XElement seed)
        {
            var varioDoc = new VarioDocServer(seed);
            _services = new Dictionary<string, ISoapService>(StringComparer.OrdinalIgnoreCase)
            {
                { "/VarioDoc/Basic", varioDoc },
                { "/VarioDoc/Pro", varioDoc },
                { "/GreatAg", new GreatAgServer(seed) },
                { "/CaldaVex", new CaldaVexServer(seed) },
            };
            _listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(Serve);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception)
                {
                    // The listener was closed.
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            XElement body;
            ISoapService service;
            if (!_services.TryGetValue(context.Request.Url.AbsolutePath, out service))
            {
                context.Response.StatusCode = 404;
                context.Response.Close();
                return;
            }
            try
            {
                XElement request = XDocument.Load(context.Request.InputStream).Root
                    .Element(Soap + "Body").Elements().First();
                lock (service)
                {
                    body = service.Handle(request);
                }
                context.Response.StatusCode = 200;
            }
            catch (Exception e)
            {
                var fault = e as SoapFault ?? new SoapFault("Server", e.Message);
                body = fault.ToXml();
                context.Response.StatusCode = 500;
            }
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XElement(Soap + "Body", body));
            context.Response.ContentType = "text/xml; charset=utf-8";
            using (var writer = XmlWriter.Create(context.Response.OutputStream, new XmlWriterSettings { Encoding = new UTF8Encoding(false) }))
            {
                envelope.WriteTo(writer);
            }
            context.Response.Close();
        }

        /// <summary>
        /// The first child of an element with the given local name, whatever its namespace.
        /// </summary>
        internal static XElement Child(XElement parent, string localName)
        {
            return parent == null ? null : parent.Elements().FirstOrDefault(o => o.Name.LocalName == localName);
        }

        internal static IEnumerable<XElement> Children(XElement parent, string localName)
        {
            return parent == null ? Enumerable.Empty<XElement>() : parent.Elements().Where(o => o.Name.LocalName == localName);
        }

        internal static string Text(XElement parent, string localName)
        {
            XElement child = Child(parent, localName);
            return child == null || child.IsEmpty && child.Attributes().Any(o => o.Name.LocalName == "nil") ? null : child.Value;
        }
    }
}
