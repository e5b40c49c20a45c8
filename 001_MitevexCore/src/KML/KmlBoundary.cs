/*
 * Holds one polygon read from KML: an outer ring, any number of inner rings (holes), and the line
 * and fill colours that KmlReader assigns after parsing.
 */
using System.Collections.Generic;
namespace Mitevex.Core.KML
{
    public class KmlBoundary
    {
        public KmlBoundary()
        {
            OuterBoundary = new KmlPolygon();
            InnerBoundary = new List<KmlPolygon>();
        }

        public string LineColor { get; set; }
        public string FillColor { get; set; }
        public KmlPolygon OuterBoundary { get; private set; }
        public List<KmlPolygon> InnerBoundary { get; private set; }

        public void AddInnerBoundary(KmlPolygon innerBoundary)
        {
            InnerBoundary.Add(innerBoundary);
        }
    }
}
