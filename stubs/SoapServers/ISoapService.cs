// Stand-in plumbing: the contract of one stand-in SOAP service (VarioDoc, GreatAg, CaldaVex).
using System.Xml.Linq;

namespace SoapServers
{
    /// <summary>
    /// A service that answers the body element of a SOAP request with the body element of its
    /// response, or throws a <see cref="SoapFault"/>.
    /// </summary>
    public interface ISoapService
    {
        XElement Handle(XElement request);
    }
}
