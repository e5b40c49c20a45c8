// Stand-in for the crop insurers' records behind their web services (GreatAg, CaldaVex):
// accounts with their insured crops and the planting data submitted for them.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SoapServers
{
    /// <summary>
    /// One insurer's accounts, each with a secret, the crops insured per year, and the planting
    /// polygons submitted.
    /// </summary>
    public class InsuranceBook
    {
        public class Crop
        {
            public int Year;
            public string StateCode;
            public string CountyCode;
            public string RmaCropCode;
        }

        /// <summary>
        /// The simple values of one submitted planting polygon.
        /// </summary>
        public class Polygon
        {
            public int Year;
            public string RmaCropCode;
            public string Wkt;
            public decimal? PlantedAcres;
            public decimal? InsuredSharePercent;
        }

        private class Account
        {
            public string Secret;
            public List<Crop> Crops;
            public List<Polygon> Polygons = new List<Polygon>();
        }

        private readonly Dictionary<string, Account> _accounts = new Dictionary<string, Account>();

        /// <summary>
        /// Reads the accounts from the seed elements; keyAttribute and secretAttribute name the
        /// attributes that identify the account and prove it.
        /// </summary>
        public InsuranceBook(IEnumerable<XElement> accounts, string keyAttribute, string secretAttribute)
        {
            foreach (XElement account in accounts)
            {
                _accounts[(string)account.Attribute(keyAttribute)] = new Account
                {
                    Secret = (string)account.Attribute(secretAttribute),
                    Crops = account.Elements("crop").Select(o => new Crop
                    {
                        Year = (int)o.Attribute("year"),
                        StateCode = (string)o.Attribute("state"),
                        CountyCode = (string)o.Attribute("county"),
                        RmaCropCode = (string)o.Attribute("rmaCropCode"),
                    }).ToList(),
                };
            }
        }

        public bool IsKnown(string key, string secret)
        {
            Account account;
            return key != null && _accounts.TryGetValue(key, out account) && account.Secret == secret;
        }

        /// <summary>
        /// The crops insured for the year, or for every year when the year is 0.
        /// </summary>
        public IEnumerable<Crop> InsuredCrops(string key, int year)
        {
            return _accounts[key].Crops.Where(o => year == 0 || o.Year == year);
        }

        /// <summary>
        /// The problems of each polygon as (key, message, tag) with the polygon's index as tag;
        /// none when the submission is valid.
        /// </summary>
        public List<string[]> Validate(string key, IList<Polygon> polygons)
        {
            var problems = new List<string[]>();
            if (polygons.Count == 0)
            {
                problems.Add(new[] { "PlantingPolygons", "No planting polygons were submitted.", "" });
            }
            for (int i = 0; i < polygons.Count; i++)
            {
                Polygon polygon = polygons[i];
                string tag = i.ToString(CultureInfo.InvariantCulture);
                if (!_accounts[key].Crops.Any(o => o.Year == polygon.Year && o.RmaCropCode == polygon.RmaCropCode))
                {
                    problems.Add(new[] { "RMACropCode", string.Format("Crop '{0}' is not insured for {1}.", polygon.RmaCropCode, polygon.Year), tag });
                }
                if (string.IsNullOrWhiteSpace(polygon.Wkt) || !polygon.Wkt.TrimStart().StartsWith("POLYGON") && !polygon.Wkt.TrimStart().StartsWith("MULTIPOLYGON"))
                {
                    problems.Add(new[] { "WKTPolygon", "A polygon in well-known text is required.", tag });
                }
                if (polygon.PlantedAcres.HasValue && polygon.PlantedAcres.Value <= 0)
                {
                    problems.Add(new[] { "PlantedAcres", "Planted acres must be above zero.", tag });
                }
                if (polygon.InsuredSharePercent.HasValue && (polygon.InsuredSharePercent.Value < 0 || polygon.InsuredSharePercent.Value > 100))
                {
                    problems.Add(new[] { "InsuredSharePercent", "The insured share must be from 0 to 100 percent.", tag });
                }
            }
            return problems;
        }

        /// <summary>
        /// Stores the polygons and returns how many the account now holds.
        /// </summary>
        public int Store(string key, IEnumerable<Polygon> polygons)
        {
            _accounts[key].Polygons.AddRange(polygons);
            return _accounts[key].Polygons.Count;
        }
    }
}
