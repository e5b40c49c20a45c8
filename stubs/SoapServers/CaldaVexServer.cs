// Stand-in for the CaldaVex crop insurance web service (SOAP 1.1, data contracts, namespace
// http://schemas.caldavex.com/PrecisionAg/2010/09): GetInsuredCrops and SubmitPlantingData.
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace SoapServers
{
    /// <summary>
    /// Answers from an <see cref="InsuranceBook"/> keyed by policy number, proven by tax id.
    /// Crops are those of the identity's intended harvest year (every year when 0). An unknown
    /// identity gives a SystemFault; invalid planting data a ValidationFault.
    /// </summary>
    public class CaldaVexServer : ISoapService
    {
        public static readonly XNamespace Ns = "http://schemas.caldavex.com/PrecisionAg/2010/09";
        public static readonly XNamespace DataNs = "http://schemas.insurer.example/PrecisionAg/2010/09";

        private readonly InsuranceBook _book;

        public CaldaVexServer(XElement seed)
        {
            _book = new InsuranceBook(seed.Elements("caldaVex"), "policyNumber", "taxIdCode");
        }

        public XElement Handle(XElement request)
        {
            XElement identity = SoapHost.Child(request, "RequestedIdentity");
            string policyNumber = SoapHost.Text(identity, "PolicyNumber");
            if (!_book.IsKnown(policyNumber, SoapHost.Text(identity, "TaxIdCode")))
            {
                throw new SoapFault("Client", "The identity is not known.",
                    new XElement(Ns + "SystemFault", new XElement(Ns + "Id", "Unauthorized"), new XElement(Ns + "Message", "The identity is not known.")));
            }
            switch (request.Name.LocalName)
            {
                case "GetInsuredCropsRequest":
                    int year = XmlConvert.ToInt32(SoapHost.Text(identity, "IntendedHarvestYear") ?? "0");
                    return new XElement(Ns + "GetInsuredCropsResponse", new XElement(Ns + "Crops", new XAttribute(XNamespace.Xmlns + "a", DataNs),
                        _book.InsuredCrops(policyNumber, year).Select(o => new XElement(DataNs + "Crop",
                            new XElement(DataNs + "FIPSCountyCode", o.CountyCode),
                            new XElement(DataNs + "FIPSStateCode", o.StateCode),
                            new XElement(DataNs + "IntendedHarvestYear", o.Year),
                            new XElement(DataNs + "RMACropCode", o.RmaCropCode)))));
                case "SubmitPlantingDataRequest":
                    var polygons = SoapHost.Children(SoapHost.Child(request, "PlantingPolygons"), "PlantingPolygon").Select(o => new InsuranceBook.Polygon
                    {
                        Year = XmlConvert.ToInt32(SoapHost.Text(o, "IntendedHarvestYear") ?? "0"),
                        RmaCropCode = SoapHost.Text(o, "RMACropCode"),
                        Wkt = SoapHost.Text(o, "WKTPolygon"),
                        InsuredSharePercent = GreatAgServer.Decimal(SoapHost.Text(o, "InsuredSharePercent")),
                    }).ToList();
                    var problems = _book.Validate(policyNumber, polygons);
                    if (problems.Count > 0)
                    {
                        throw new SoapFault("Client", "The planting data is not valid.",
                            new XElement(GreatAgServer.ValidationNs + "ValidationFault", new XElement(GreatAgServer.ValidationNs + "Details",
                                problems.Select(o => new XElement(GreatAgServer.DetailNs + "ValidationDetail",
                                    new XElement(GreatAgServer.DetailNs + "Key", o[0]), new XElement(GreatAgServer.DetailNs + "Message", o[1]), new XElement(GreatAgServer.DetailNs + "Tag", o[2]))))));
                    }
                    int count = _book.Store(policyNumber, polygons);
                    return new XElement(Ns + "SubmitPlantingDataResponse",
                        new XElement(Ns + "ResponseCode", 0),
                        new XElement(Ns + "ResponseMessage", string.Format("Accepted {0} planting polygons; {1} on file.", polygons.Count, count)));
                default:
                    throw new SoapFault("Client", "Unknown operation " + request.Name.LocalName);
            }
        }
    }
}
