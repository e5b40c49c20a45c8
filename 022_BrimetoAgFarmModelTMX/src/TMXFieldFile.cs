/*
 * Loads a field manifest into a Summary. The base constructor reads Name and UUID and calls
 * LoadInfo, which fills ClientName and FarmName. Read then reopens the manifest and finds or
 * creates the Client and Farm in the summary. It builds a Field with its origin, boundaries,
 * landmarks and guidance groups, and adds that Field last. Clients and farms are matched by key,
 * so fields from several files can share one Farm.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.TMX
{
    public class TMXFieldFile : TMXFile
    {
        public TMXFieldFile(string fileName) : base(fileName)
        {
        }

        #region Properties

        public string FarmName { get; set; }
        public string ClientName { get; set; }

        #endregion

        /// <summary>
        /// Called from the base constructor, so it runs before this class's constructor body. It
        /// keeps the raw values, without the "UNKNOWN" substitution that Read applies.
        /// </summary>
        protected override void LoadInfo(TMXManifest manifest)
        {
            ClientName = _xml.GetValue(manifest.Document.Root, ElementNames.CLIENT);
            FarmName = _xml.GetValue(manifest.Document.Root, ElementNames.FARM);
        }

        public override void Read(Summary summary)
        {
            try
            {
                using (var manifest = OpenManifest())
                {
                    var root = manifest.Document.Root;

                    if (root != null)
                    {
                        string clientName = _xml.GetValue(root, ElementNames.CLIENT);
                        // An empty value and the literal "NULL" both become "UNKNOWN", so such
                        // fields group under one client.
                        if (string.IsNullOrEmpty(clientName) || clientName == "NULL")
                            clientName = "UNKNOWN";

                        string farmName = _xml.GetValue(root, ElementNames.FARM);
                        if (string.IsNullOrEmpty(farmName) || farmName == "NULL")
                            farmName = "UNKNOWN";

                        var client = summary.Clients.FirstOrDefault(o => o.Key == clientName);
                        if (client == null)
                        {
                            client = new Client(clientName);
                            client.Name = clientName;
                            summary.Clients.Add(client);
                        }

                        // Farm keys join the client and farm names with no separator. For example,
                        // client "North" and farm "Home" give "NorthHome", so the same farm name
                        // under different clients gives different farms.
                        var farmKey = clientName + farmName;
                        var farm = summary.Farms.FirstOrDefault(o => o.Key == farmKey);
                        if (farm == null)
                        {
                            farm = new Farm(farmKey);
                            farm.Name = farmName;
                            farm.Client = client;
                            summary.Farms.Add(farm);
                        }

                        // An empty origin gives null. A geometry that is not a point makes the
                        // cast throw, which the catch below logs.
                        var field = new Field(this.UUID)
                        {
                            Name = this.Name,
                            Guid = this.UUID.ToGuid(),
                            UpdatedUTC = _xml.GetValue(root, ElementNames.TIME).ToDateTime(),
                            Origin = (Point)Helper.ParseGeometry(_xml.GetValue(root, ElementNames.ORIGIN)),
                            Farm = farm,
                        };

                        // ReadLandmarks and ReadGuidance use root without a null check; the
                        // enclosing root != null test covers them.
                        ReadBoundaries(root, field);
                        ReadLandmarks(root, field);
                        ReadGuidance(root, field);

                        // The field is added only after every part has parsed. A client or farm
                        // created above stays in the summary even if a later step throws.
                        summary.Fields.Add(field);
                    }
                }
            }
            catch(Exception e)
            {
                // Trims the logged path so it starts at "AgData", ignoring case, so
                // "C:\x\AgData\f.agf" becomes "AgData\f.agf". When "AgData" is absent, IndexOf
                // gives -1 and Math.Max keeps the full path.
                var idx = this.FileName.IndexOf("AgData", 0, StringComparison.InvariantCultureIgnoreCase);
                summary.LogMessages.Add(new LogMessage { StatusCode = StatusCode.Error, Message = "There was an error processing the .agf file", FileName = this.FileName.Substring(Math.Max(idx, 0)), Exception = e });
                // The error is logged first and then rethrown, so the caller still sees the
                // failure.
                throw;
            }
        }

        private void ReadBoundaries(XElement root, Field field)
        {
            // Without a "boundaries" element, Boundary is left as it was. With one, Boundary is
            // replaced by a new MultiPolygon even if there are no boundary children.
            var boundaryElements = root?.Element("boundaries")?.Elements("boundary");
            if(boundaryElements!=null)
            {
                field.Boundary = new MultiPolygon();
                foreach (var boundaryElement in boundaryElements)
                {
                    // An empty geometry value parses to null and is added as a null entry. A
                    // geometry that is not a polygon makes the cast throw.
                    var polygon = (Polygon)Helper.ParseGeometry(_xml.GetValue(boundaryElement, ElementNames.GEOMETRY));
                    field.Boundary.Add(polygon);
                }
            }
        }

        private void ReadLandmarks(XElement root, Field field)
        {
            // Every child of "landmarks" is read, whatever its element name.
            var landmarkElements = root.Element("landmarks")?.Elements();
            if (landmarkElements != null)
            {
                foreach (var landmarkElement in landmarkElements)
                {
                    // The uuid attribute serves both as the landmark key and, once converted, as
                    // its Guid.
                    var landmark = new Landmark(_xml.GetAttribute(landmarkElement, ElementNames.UUID))
                    {
                        Name = _xml.GetValue(landmarkElement, ElementNames.NAME),
                        Guid = _xml.GetAttribute(landmarkElement, ElementNames.UUID).ToGuid(),
                        UpdatedUTC = _xml.GetValue(landmarkElement, ElementNames.TIME).ToDateTime(),
                        Geometry = Helper.ParseGeometry(_xml.GetValue(landmarkElement, ElementNames.GEOMETRY)),
                    };
                    SetLandmarkType(_xml.GetValue(landmarkElement, ElementNames.CATEGORY), landmark);

                    field.Landmarks.Add(landmark);
                }
            }
        }

        private void ReadGuidance(XElement root, Field field)
        {
            // Each guidance_set becomes one PatternGroup, and its type and origin apply to all of
            // its lines.
            var guidanceGroupsElements = root.Element(ElementNames.GUIDANCE)?.Elements(ElementNames.GUIDANCE_SET);
            if(guidanceGroupsElements!=null)
            {
                foreach (var guidanceGroupsElement in guidanceGroupsElements)
                {
                    Guidance.PatternGroup ptnGrp = new Guidance.PatternGroup(_xml.GetAttribute(guidanceGroupsElement, ElementNames.UUID), null)
                    {
                        Name = _xml.GetValue(guidanceGroupsElement, ElementNames.NAME),
                        Guid = _xml.GetAttribute(guidanceGroupsElement, ElementNames.UUID).ToGuid(),
                        UpdatedUTC = _xml.GetValue(guidanceGroupsElement, ElementNames.TIME).ToDateTime(),
                    };

                    var type = _xml.GetValue(guidanceGroupsElement, ElementNames.TYPE);
                    var refPoint = Helper.ParseGeometry(_xml.GetValue(guidanceGroupsElement, ElementNames.ORIGIN)) as Point;

                    foreach (var lineElement in guidanceGroupsElement.Elements(ElementNames.LINE))
                    {
                        var line = Helper.ParseGeometry(_xml.GetValue(lineElement, ElementNames.GEOMETRY)) as Line;
                        // Lines whose geometry is missing or is not a line are skipped, as are
                        // lines that ToPattern rejects.
                        if (line != null)
                        {
                            var pattern = ToPattern(type, _xml.GetAttribute(lineElement, ElementNames.UUID), line);
                            if (pattern != null)
                            {
                                // Each pattern takes its group's name, not a name of its own.
                                pattern.Name = ptnGrp.Name;
                                pattern.Guid = _xml.GetAttribute(lineElement, ElementNames.UUID).ToGuid();
                                pattern.UpdatedUTC = _xml.GetValue(lineElement, ElementNames.TIME).ToDateTime();
                                if (refPoint != null)
                                    pattern.Origin = refPoint;
                                ptnGrp.Patterns.Add(pattern);
                            }
                        }
                    }
                    // Groups with no usable pattern are dropped.
                    if (ptnGrp.Patterns.Count > 0)
                        field.GuidanceGroups.Add(ptnGrp);
                }
            }
        }

        private Guidance.Pattern ToPattern(string type, string key, Line line)
        {
            Guidance.Pattern pattern = null;
            // A line with fewer than two points gives null. Example: a five-point line of type
            // "STRAIGHT_AB" becomes an ABLine with A as the first point and B as the fifth, and
            // the three points between are dropped.
            if(line.Count>1)
            {
                switch (type)
                {
                    case "STRAIGHT_AB":
                        pattern = new Guidance.ABLine(key) { A = line.First(), B = line.Last() }; break;
                    case "PIVOT":
                    // PIVOT and HEADLAND both produce a Headland.
                    case "HEADLAND":
                        {
                            var c = new Guidance.Headland(key);
                            Extensions.AddRange(c.Points, line);
                            pattern = c;
                        }
                        break;
                    case "SPIRAL":
                        {
                            var c = new Guidance.Spiral(key);
                            Extensions.AddRange(c.Points, line);
                            pattern = c;
                        }
                        break;
                    case "CURVE":
                    // Any unlisted or null type is read as a Curve.
                    default:
                        {
                            var c = new Guidance.Curve(key);
                            Extensions.AddRange(c.Points, line);
                            pattern = c;
                        }
                        break;
                }                
            }
            return pattern;
        }

        private void SetLandmarkType(string category, Landmark obj)
        {
            switch (category)
            {
                case "ROCK":
                    obj.Type = LandmarkType.Rocks;
                    return;
                case "PEST":
                    obj.Type = LandmarkType.Pest;
                    return;
                case "OBSTACLE":
                    obj.Type = LandmarkType.Obstacle;
                    return;
                case "GENERIC":
                // Any unlisted or null category becomes Generic.
                default:
                    obj.Type = LandmarkType.Generic;
                    return;
            }
        }
    }
}
