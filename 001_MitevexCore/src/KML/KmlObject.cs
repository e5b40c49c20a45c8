/*
 * Holds the polygons read from one placemark, or, in ReadBoundary, from the whole document;
 * polygons is a public field.
 */
using System;
using System.Collections.Generic;

namespace Mitevex.Core.KML
{
    public class KmlObject : IKml
    {
        public KmlObject()
        {
            polygons = new List<KmlBoundary>();
        }
        public string Name { get; set; }
        public string Type { get; set; }

        public List<KmlBoundary> polygons;
    }
}
