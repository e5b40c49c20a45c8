// Stand-in plumbing: a SOAP 1.1 fault raised by the stand-in services.
using System;
using System.Xml.Linq;

namespace SoapServers
{
    /// <summary>
    /// A SOAP 1.1 fault: code (Client or Server), reason, and an optional detail element.
    /// </summary>
    public class SoapFault : Exception
    {
        public SoapFault(string code, string reason, XElement detail = null)
            : base(reason)
        {
            Code = code;
            Detail = detail;
        }

        public string Code { get; private set; }
        public XElement Detail { get; private set; }

        public XElement ToXml()
        {
            return new XElement(SoapHost.Soap + "Fault",
                new XElement("faultcode", "s:" + Code),
                new XElement("faultstring", Message),
                Detail == null ? null : new XElement("detail", Detail));
        }
    }
}
