/*
 * Converts a two-point Line to and from WKB LineString bytes. Writing always declares two points
 * and emits Point1 then Point2 after a big-endian header. Reading rejects point counts above two
 * and takes two points starting at offset 9.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class LineWkbConverter : IWkbConverter<Line>
    {
        private readonly PointWkbConverter _pointWkbConverter;

        public LineWkbConverter()
        {
            _pointWkbConverter = new PointWkbConverter();
        }

        public Line FromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            // A buffer of five bytes or fewer is treated as having a point count of zero.
            var numberOfPoints = wkb.Length > 5
                ? WkbByteConverter.GetInt(wkb, 5, byteOrder)
                : 0;

            if (numberOfPoints > 2)
            {
                throw new NotSupportedException();
            }

            var points = _pointWkbConverter.FromSimplePoints(wkb, 9, 2, byteOrder);
            return new Line() { Point1 = points[0], Point2 = points[1] };
        }

        public byte[] ToWkb(Line value)
        {
            var wkb = new List<byte> { WkbByteConverter.GetBytes(WkbByteOrder.BigEndian) };
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.LineString, WkbByteOrder.BigEndian));
            wkb.AddRange(WkbByteConverter.GetBytes(2, WkbByteOrder.BigEndian));
            wkb.AddRange(GetBytes(value.Point1));
            wkb.AddRange(GetBytes(value.Point2));
            return wkb.ToArray();
        }

        private IEnumerable<byte> GetBytes(Point point)
        {
            // A missing endpoint is written as Point.EmptyPoint, so the declared count of two
            // still has two point entries behind it.
            if (point == null)
            {
                return _pointWkbConverter.ToSimplePoint(Point.EmptyPoint, WkbByteOrder.BigEndian);
            }

            return _pointWkbConverter.ToSimplePoint(point, WkbByteOrder.BigEndian);
        }
    }
}
