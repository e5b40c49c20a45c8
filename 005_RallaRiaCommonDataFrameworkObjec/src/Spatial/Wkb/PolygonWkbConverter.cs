/*
 * Converts a Polygon's point list to and from WKB Polygon bytes holding exactly one ring. Writing
 * emits a big-endian header, a ring count of 1, the point count and then each point. Reading
 * throws NotSupportedException for any other ring count.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class PolygonWkbConverter : IWkbConverter<Polygon>
    {
        private readonly PointWkbConverter _pointWkbConverter;

        public PolygonWkbConverter()
        {
            _pointWkbConverter = new PointWkbConverter();
        }

        public byte[] ToWkb(Polygon value)
        {
            var wkb = new List<byte> { WkbByteConverter.GetBytes(WkbByteOrder.BigEndian) };
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.Polygon, WkbByteOrder.BigEndian));
            wkb.AddRange(WkbByteConverter.GetBytes(1, WkbByteOrder.BigEndian));
            wkb.AddRange(WkbByteConverter.GetBytes(value.Points.Count, WkbByteOrder.BigEndian));
            foreach (var point in value.Points)
            {
                wkb.AddRange(_pointWkbConverter.ToSimplePoint(point, WkbByteOrder.BigEndian));
            }
            
            return wkb.ToArray();
        }

        public Polygon FromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            var numRings = WkbByteConverter.GetInt(wkb, 5, byteOrder);
            if (numRings != 1)
            {
                throw new System.NotSupportedException();
            }
            
            // The ring's point count sits at offset 9, after byte order, type and ring count; the
            // points begin at offset 13.
            var numPointsInRing = WkbByteConverter.GetInt(wkb, 9, byteOrder);
            return new Polygon { Points = _pointWkbConverter.FromSimplePoints(wkb, 13, numPointsInRing, byteOrder) };
        }
    }
}
