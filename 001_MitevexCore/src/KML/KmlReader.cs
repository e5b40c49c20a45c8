/*
 * Parses KML text with a forward-only XmlReader into KmlObject and KmlGroup trees of polygons with
 * hex colours. ReadBoundary takes the first LineStyle and PolyStyle colours and then reads every
 * Polygon into one object. ReadPowerZone collects each Style colour in order and reads each
 * Placemark into its own object, pairing the n-th placemark with the n-th colour. Both call
 * ReadPolygon, which expects the reader at a Polygon and leaves it after that polygon's rings.
 * GetCenter gives the midpoint of the outer rings' bounding box.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Mitevex.Core.KML
{
    public static class KmlReader
    {
        /// <summary>
        /// Returns null for null or empty text; otherwise it returns an object whose polygons all
        /// share one line colour and one fill colour.
        /// </summary>
        public static KmlObject ReadBoundary(string KML)
        {
            KmlObject obj = new KmlObject();
            string lineColor = "";
            string fillColor = "";
            if (string.IsNullOrEmpty(KML))
                return null;

            using (XmlReader reader = XmlReader.Create(new StringReader(KML)))
            {
                // ReadToFollowing moves to the first LineStyle and then to the next color element;
                // Read steps onto its text node, whose Value is the colour string.
                reader.ReadToFollowing("LineStyle");
                reader.ReadToFollowing("color");
                reader.Read();
                string lColor = reader.Value;
                // A missing colour or "0" falls back to black.
                if (string.IsNullOrEmpty(lColor) || lColor == "0")
                {
                    lineColor = "#000000";//this is black edge color
                }
                else
                {
                    // KML colours are aabbggrr, so this keeps the alpha pair first and reverses
                    // the other three pairs. For example, "ff0000ff" becomes "#ffff0000". The
                    // value needs at least eight characters, or Substring throws
                    // ArgumentOutOfRangeException.
                    string a = lColor.Substring(0, 2);
                    string b = lColor.Substring(2, 2);
                    string c = lColor.Substring(4, 2);
                    string d = lColor.Substring(6, 2);
                    lineColor = "#" + a + d + c + b;
                }

                // The two Reads assume one whitespace node between PolyStyle and its first child
                // element. Only when that child is color does one more Read reach its text;
                // otherwise Value is taken from wherever the reader stands.
                reader.ReadToFollowing("PolyStyle");
                reader.Read();
                reader.Read();
                if (reader.Name == "color")
                    reader.Read();//color data

                lColor = reader.Value;
                if (string.IsNullOrEmpty(lColor) || lColor == "0")
                {
                    // With no fill colour, the fill reuses the line colour.
                    fillColor = lineColor;
                }
                else
                {
                    string a = lColor.Substring(0, 2);
                    string b = lColor.Substring(2, 2);
                    string c = lColor.Substring(4, 2);
                    string d = lColor.Substring(6, 2);
                    fillColor = "#" + a + d + c + b;
                }
                // Every Polygon after the styles goes into the same object, whichever placemark
                // holds it.
                while (reader.ReadToFollowing("Polygon"))
                {
                    ReadPolygon(reader, ref obj);
                }
            }
            // Every polygon gets the colours.
            foreach (KmlBoundary boundary in obj.polygons)
            {
                boundary.FillColor = fillColor;
                boundary.LineColor = lineColor;
            }
            return obj;
        }

        /// <summary>
        /// Reads the outer ring's coordinates, then closes coordinates, LinearRing and
        /// outerBoundaryIs with three ReadEndElement calls, so the reader sits after
        /// outerBoundaryIs before it looks for inner rings. The finished boundary is appended to
        /// obj.polygons.
        /// </summary>
        public static void ReadPolygon(XmlReader reader, ref KmlObject obj)
        {
            KmlBoundary currentBoundary = new KmlBoundary();
            reader.ReadToFollowing("outerBoundaryIs");
            reader.ReadToFollowing("LinearRing");
            reader.ReadToFollowing("coordinates");
            // Read moves onto the text node, so Value holds the raw coordinate string that
            // KmlPolygon.AddPoints splits into points.
            reader.Read();
            currentBoundary.OuterBoundary.AddPoints(reader.Value);
            reader.Read();
            reader.ReadEndElement();
            reader.ReadEndElement();
            reader.ReadEndElement();
            // ReadToNextSibling only finds innerBoundaryIs elements at the same level as
            // outerBoundaryIs; it returns false at the Polygon end tag and leaves the reader
            // there.
            while (reader.ReadToNextSibling("innerBoundaryIs"))
            {
                KmlPolygon innerBoundary = new KmlPolygon();
                reader.ReadToFollowing("LinearRing");
                reader.ReadToFollowing("coordinates");
                reader.Read();
                innerBoundary.AddPoints(reader.Value);
                currentBoundary.AddInnerBoundary(innerBoundary);
                reader.Read();
                reader.ReadEndElement();
                reader.ReadEndElement();
                reader.ReadEndElement();
            }
            if (currentBoundary != null)
                obj.polygons.Add(currentBoundary);
        }

        /// <summary>
        /// Returns null for empty text; otherwise it returns one KmlObject per Placemark, each
        /// polygon coloured with the Style colour at the same index.
        /// </summary>
        public static KmlGroup ReadPowerZone(string KML)
        {
            KmlGroup group = new KmlGroup();

            if (string.IsNullOrEmpty(KML))
                return null;

            List<string> colorList = new List<string>();

            using (XmlReader reader = XmlReader.Create(new StringReader(KML)))
            {
                while (reader.Read())
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            switch (reader.Name)
                            {
                                // Each color element inside a Style adds one entry, converted as
                                // in ReadBoundary, so a Style with both a LineStyle and a
                                // PolyStyle colour adds two. The inner loop stops at the Style end
                                // tag, and the outer loop resumes after it.
                                case "Style":
                                    while (reader.Read())
                                    {
                                        if (reader.NodeType == XmlNodeType.Element)
                                        {
                                            if (reader.Name == "color")
                                            {
                                                reader.Read();
                                                string lColor = reader.Value;
                                                string a = lColor.Substring(0, 2);
                                                string b = lColor.Substring(2, 2);
                                                string c = lColor.Substring(4, 2);
                                                string d = lColor.Substring(6, 2);
                                                string r = "#" + a + d + c + b;
                                                colorList.Add(r);
                                            }
                                        }
                                        if (reader.NodeType == XmlNodeType.EndElement)
                                        {
                                            if (reader.Name == "Style")
                                                break;
                                        }
                                    }
                                    break;
                                // Reads nodes until the Placemark end tag and passes each Polygon
                                // it meets to ReadPolygon, so one placemark can hold several
                                // polygons.
                                case "Placemark":
                                    KmlObject obj = new KmlObject();
                                    while (reader.Read())
                                    {
                                        if (reader.Name == "Polygon")
                                        {
                                            ReadPolygon(reader, ref obj);
                                        }
                                        else if (reader.NodeType == XmlNodeType.EndElement)
                                        {
                                            if (reader.Name == "Placemark")
                                                break; //dont process any sub placemarks in main loop
                                        }
                                    }
                                    group.Objects.Add(obj);
                                    break;
                                default:
                                    break;
                            }
                            break;

                        case XmlNodeType.Text:
                            break;
                    }
                }
            }
            // Placemark n takes colorList[n]. With two colours per Style, placemark 1 gets the
            // second colour of the first Style. A placemark with polygons but no colour at its
            // index throws ArgumentOutOfRangeException.
            int index = 0;
            foreach (KmlObject o in group.Objects)
            {
                foreach (KmlBoundary boundary in o.polygons)
                {
                    boundary.FillColor = colorList[index];
                    boundary.LineColor = colorList[index];
                }
                index++;
            }
            return group;
        }

        /// <summary>
        /// Moves the reader to the end of the document without building anything; obj is left as it
        /// was.
        /// </summary>
        public static void ReadMultiPolygon(XmlReader reader, ref KmlObject obj)
        {
            while (reader.Read())
            {
                //nothing to read we only use center and theres no point in reading the geometry.
            }
        }

	/// <summary>
	/// Returns null for a null object or polygon list; otherwise it returns the midpoint of the
	/// bounding box over all outer-ring points, as latitude then longitude. Inner rings are
	/// ignored. For example, points (50, -2) and (52, -1) give (51, -1.5). With no points at all,
	/// the result is (0, 0).
	/// </summary>
	public static double[] GetCenter(KmlObject polys){

            if (polys == null) { return null; }
            if (polys.polygons == null) { return null; }
            double[] center = new double[2];
            double minLat = 0;
            double maxLat = 0;
            double minLon = 0;
            double maxLon = 0;
            bool found = false;

            // The min and max values span the points of every polygon.
            for (int i = 0; i < polys.polygons.Count; i++)
            {
                KmlBoundary p = polys.polygons[i];
                if (p.OuterBoundary != null)
                {
                    if (p.OuterBoundary.Coordinates != null && p.OuterBoundary.Coordinates.Count > 0)
                    {
                        // The first point seen seeds all four bounds, so they never start at 0,
                        // which would otherwise clip boxes lying wholly on one side of zero.
                        if (!found)
                        {
                            minLat = p.OuterBoundary.Coordinates[0].Latitude;
                            maxLat = p.OuterBoundary.Coordinates[0].Latitude;
                            minLon = p.OuterBoundary.Coordinates[0].Longitude;
                            maxLon = p.OuterBoundary.Coordinates[0].Longitude;
                            found = true;
                        }
                        for (int c = 0; c < p.OuterBoundary.Coordinates.Count; c++)
                        {
                            if (p.OuterBoundary.Coordinates[c].Latitude < minLat) minLat = p.OuterBoundary.Coordinates[c].Latitude;
                            if (p.OuterBoundary.Coordinates[c].Latitude > maxLat) maxLat = p.OuterBoundary.Coordinates[c].Latitude;
                            if (p.OuterBoundary.Coordinates[c].Longitude < minLon) minLon = p.OuterBoundary.Coordinates[c].Longitude;
                            if (p.OuterBoundary.Coordinates[c].Longitude > maxLon) maxLon = p.OuterBoundary.Coordinates[c].Longitude;
                        }
                    }
                }
            }

            center[0] = (minLat + maxLat) / 2;
            center[1] = (minLon + maxLon) / 2;

            return center;
        }
    }
}
