/*
 * Collects the placemark objects that KmlReader.ReadPowerZone reads from one KML document, each
 * holding its own polygons and colours.
 */
using System;
using System.Collections.Generic;

namespace Mitevex.Core.KML
{
    public class KmlGroup : IKml
    {
        public KmlGroup()
        {
            Objects = new List<KmlObject>();
        }
        public List<KmlObject> Objects { get; private set; }
        public string Name { get; set; }
        public string Type { get; set; }
    }
}
