using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    /// <summary>
    /// Converts points to and from WKB, x being the longitude and y the latitude. A simple point
    /// is the 16 coordinate bytes alone, as rings and lines hold them.
    /// </summary>
    public class PointWkbConverter : IWkbConverter<Point>
    {
        public byte[] ToWkb(Point value)
        {
            var wkb = new List<byte> { WkbByteConverter.GetBytes(WkbByteOrder.BigEndian) };
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.Point, WkbByteOrder.BigEndian));
            wkb.AddRange(ToSimplePoint(value, WkbByteOrder.BigEndian));
            return wkb.ToArray();
        }

        /// <summary>
        /// Reads a complete point WKB (order, type, x, y) in the order its first byte names.
        /// </summary>
        public Point FromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            return FromSimplePoints(wkb, 5, 1, byteOrder)[0];
        }

        public IEnumerable<byte> ToSimplePoint(Point point, WkbByteOrder byteOrder)
        {
            return WkbByteConverter.GetBytes(point.Longitude, byteOrder)
                .Concat(WkbByteConverter.GetBytes(point.Latitude, byteOrder));
        }

        /// <summary>
        /// Reads numberOfPoints consecutive 16-byte coordinate pairs from startIndex.
        /// </summary>
        public List<Point> FromSimplePoints(byte[] wkb, int startIndex, int numberOfPoints, WkbByteOrder byteOrder)
        {
            var points = new List<Point>();
            for (var i = 0; i < numberOfPoints; i++)
            {
                var offset = startIndex + i * 16;
                points.Add(new Point(WkbByteConverter.GetDouble(wkb, offset, byteOrder),
                                     WkbByteConverter.GetDouble(wkb, offset + 8, byteOrder)));
            }

            return points;
        }
    }
}
