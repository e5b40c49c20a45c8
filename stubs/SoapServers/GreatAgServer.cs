// Stand-in for the GreatAg crop insurance web service (SOAP 1.1, document/literal, namespace
// http://schemas.greatag.com/GreatAg/2010/09): GetInsuredCrops and SubmitPlantingData.
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace SoapServers
{
    /// <summary>
    /// Answers from an <see cref="InsuranceBook"/> keyed by user name, proven by password. Unknown
    /// credentials give a SystemFault; invalid planting data a ValidationFault.
    /// </summary>
    public class GreatAgServer : ISoapService
    {
        public static readonly XNamespace Ns = "http://schemas.greatag.com/GreatAg/2010/09";
        public static readonly XNamespace ValidationNs = "http://www.microsoft.com/practices/EnterpriseLibrary/2007/01/wcf/validation";
        public static readonly XNamespace DetailNs = "http://schemas.datacontract.org/2004/07/Microsoft.Practices.EnterpriseLibrary.Validation.Integration.WCF";

        private readonly InsuranceBook _book;

        public GreatAgServer(XElement seed)
        {
            _book = new InsuranceBook(seed.Elements("greatAg"), "username", "password");
        }

        public XElement Handle(XElement request)
        {
            XElement credentials = SoapHost.Child(request, "credentials");
            string username = SoapHost.Text(credentials, "username");
            if (!_book.IsKnown(username, SoapHost.Text(credentials, "password")))
            {
                throw new SoapFault("Client", "The credentials are not valid.",
                    new XElement(Ns + "SystemFault", new XElement(Ns + "id", "Unauthorized"), new XElement(Ns + "message1", "The credentials are not valid.")));
            }
            switch (request.Name.LocalName)
            {
                case "GetInsuredCropsRequest":
                    string year = SoapHost.Text(request, "requestedHarvestYear");
                    return new XElement(Ns + "GetInsuredCropsResponse", new XElement(Ns + "crops",
                        _book.InsuredCrops(username, year == null ? 0 : XmlConvert.ToInt32(year)).Select(o => new XElement(Ns + "item",
                            new XElement(Ns + "FIPSCountyCode", o.CountyCode),
                            new XElement(Ns + "FIPSStateCode", o.StateCode),
                            new XElement(Ns + "intendedHarvestYear", o.Year),
                            new XElement(Ns + "RMACropCode", o.RmaCropCode)))));
                case "SubmitPlantingDataRequest":
                    var polygons = SoapHost.Children(SoapHost.Child(request, "plantingPolygons"), "item").Select(o => new InsuranceBook.Polygon
                    {
                        Year = XmlConvert.ToInt32(SoapHost.Text(o, "intendedHarvestYear") ?? "0"),
                        RmaCropCode = SoapHost.Text(o, "RMACropCode"),
                        Wkt = SoapHost.Text(o, "WKTPolygon"),
                        PlantedAcres = Decimal(SoapHost.Text(o, "plantedAcres")),
                        InsuredSharePercent = Decimal(SoapHost.Text(o, "insuredSharePercent")),
                    }).ToList();
                    var problems = _book.Validate(username, polygons);
                    if (problems.Count > 0)
                    {
                        throw new SoapFault("Client", "The planting data is not valid.",
                            new XElement(ValidationNs + "ValidationFault", new XElement(ValidationNs + "details",
                                problems.Select(o => new XElement(DetailNs + "item",
                                    new XElement(DetailNs + "key", o[0]), new XElement(DetailNs + "message", o[1]), new XElement(DetailNs + "tag", o[2]))))));
                    }
                    int count = _book.Store(username, polygons);
                    return new XElement(Ns + "SubmitPlantingDataResponse",
                        new XElement(Ns + "responseCode", 0),
                        new XElement(Ns + "responseMessage", string.Format("Accepted {0} planting polygons; {1} on file.", polygons.Count, count)));
                default:
                    throw new SoapFault("Client", "Unknown operation " + request.Name.LocalName);
            }
        }

        internal static decimal? Decimal(string text)
        {
            return text == null ? (decimal?)null : XmlConvert.ToDecimal(text);
        }
    }
}
