/*
 * Holds UTM polygon data: a polygon lists its exterior rings, each exterior lists its interior
 * rings with an Index, and every ring is a UtmMultipoint. The multipoint computes its bounding box
 * once in the constructor. Later changes to the Points list therefore do not move LowPoint or
 * HighPoint.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class UtmPolygon
    {
        public UtmPolygon()
        {
            Exteriors = new List<UtmExterior>();
        }

        public List<UtmExterior> Exteriors { get; set; }
    }

    public class UtmInterior
    {
        public UtmMultipoint Ring { get; set; }
        public int Index { get; set; }
    }

    public class UtmExterior
    {
        public UtmExterior()
        {
            Interiors = new List<UtmInterior>();
        }

        public UtmMultipoint Ring { get; set; }
        public List<UtmInterior> Interiors { get; set; }
    }

    public class UtmMultipoint
    {
        public UtmMultipoint(List<UtmPoint> points)
        {
            Points = points;

            // An empty list gives zone 0 and a box at (0,0); otherwise both corners take the zone
            // of the first point.
            var zoneNumber = points.Any() ? points[0].Zone : 0;
            LowPoint = new UtmPoint(
                points.Any() ? points.Min(p => p.Easting) : 0,
                points.Any() ? points.Min(p => p.Northing) : 0,
                zoneNumber);
            HighPoint = new UtmPoint(
                points.Any() ? points.Max(p => p.Easting) : 0,
                points.Any() ? points.Max(p => p.Northing) : 0,
                zoneNumber);
        }

        public List<UtmPoint> Points { get; private set; }
        public UtmPoint LowPoint { get; private set; }
        public UtmPoint HighPoint { get; private set; }
        public int? Id { get; set; }
    }
}
