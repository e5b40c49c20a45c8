/*
 * Converts a sequence of geometries to and from a WKB GeometryCollection, delegating each member
 * to the multipoint, line or polygon converter. Writing emits a big-endian header of byte order,
 * collection type and member count, followed by each member's bytes. Reading walks the buffer from
 * offset 9, working out each member's byte length from its header so it can be cut out and passed
 * to the matching converter. That converter's shape is then wrapped back into a Geometry. Only
 * multipoints, lines and polygons are handled in either direction; other types throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial.Wkb
{
    public class GeometriesWkbConverter : IWkbConverter<IEnumerable<Geometry>>
    {
        private readonly IWkbConverter<MultiPoint> _multipointWkbConverter;
        private readonly IWkbConverter<Line> _lineWkbConverter;
        private readonly IWkbConverter<Polygon> _polygonWkbConverter;

        public GeometriesWkbConverter()
            : this(new MultipointWkbConverter(),
                new LineWkbConverter(),
                new PolygonWkbConverter())
        {
        }

        public GeometriesWkbConverter(
            IWkbConverter<MultiPoint> multipointWkbConverter,
            IWkbConverter<Line> lineWkbConverter,
            IWkbConverter<Polygon> polygonWkbConverter)
        {
            _multipointWkbConverter = multipointWkbConverter;
            _lineWkbConverter = lineWkbConverter;
            _polygonWkbConverter = polygonWkbConverter;
        }

        public byte[] ToWkb(IEnumerable<Geometry> value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            var geometries = value.ToList();
            var wkb = new List<byte>();
            // The header is 9 bytes: 1 for byte order, 4 for type and 4 for member count, which is
            // why FromWkb starts the first member at offset 9.
            wkb.Add((byte)WkbByteOrder.BigEndian);
            wkb.AddRange(WkbByteConverter.GetBytes(WkbGeometryType.GeometryCollection, WkbByteOrder.BigEndian));
            wkb.AddRange(WkbByteConverter.GetBytes(geometries.Count, WkbByteOrder.BigEndian));
            foreach (var geometry in geometries)
            {
                // Member bytes follow one another with no length prefix, so a reader must derive
                // each length from the member's header.
                wkb.AddRange(ToWkb(geometry));
            }

            return wkb.ToArray();
        }

        public IEnumerable<Geometry> FromWkb(byte[] wkb)
        {
            // The type at offset 1 and the count at offset 5 are read with the byte order given in
            // the first byte.
            var byteOrder = (WkbByteOrder)wkb[0];
            var geometryType = WkbByteConverter.GetGeometryType(wkb, 1, byteOrder);
            if (geometryType != WkbGeometryType.GeometryCollection)
            {
                throw new NotSupportedException();
            }

            var numberOfShapes = WkbByteConverter.GetInt(wkb, 5, byteOrder);
            var geometries = new List<Geometry>();
            var start = 9;
            for (var i = 0; i < numberOfShapes; i++)
            {
                // Each member's header is read with the collection's byte order when sizing it;
                // GeometryFromWkb then reads the member's own first byte again.
                var size = CalculateShapeSize(wkb, start, byteOrder);
                // Example: members of 93 and 41 bytes occupy offsets 9 to 101 and 102 to 142.
                var shape = wkb.Skip(start).Take(size).ToArray();
                geometries.Add(GeometryFromWkb(shape));
                start += size;
            }

            return geometries;
        }

        private Geometry GeometryFromWkb(byte[] wkb)
        {
            var byteOrder = (WkbByteOrder)wkb[0];
            var geometryType = WkbByteConverter.GetGeometryType(wkb, 1, byteOrder);

            Shape shape;
            if (geometryType == WkbGeometryType.Multipoint)
            {
                shape = _multipointWkbConverter.FromWkb(wkb);
            }
            else if (geometryType == WkbGeometryType.LineString)
            {
                shape = _lineWkbConverter.FromWkb(wkb);
            }
            else if (geometryType == WkbGeometryType.Polygon)
            {
                shape = _polygonWkbConverter.FromWkb(wkb);
            }
            else
            {
                throw new NotSupportedException();
            }

            return shape.ToGeometry();
        }

        private static int CalculateShapeSize(byte[] wkb, int start, WkbByteOrder byteOrder)
        {
            // The member's type sits one byte after its byte-order marker.
            var geometryType = WkbByteConverter.GetGeometryType(wkb, start + 1, byteOrder);
            if (geometryType == WkbGeometryType.Multipoint)
            {
                return CalculateMultipointSize(wkb, start, byteOrder);
            }

            if (geometryType == WkbGeometryType.LineString)
            {
                return CalculateLineSize(wkb, start, byteOrder);
            }

            if (geometryType == WkbGeometryType.Polygon)
            {
                return CalculatePolygonSize(wkb, start, byteOrder);
            }

            throw new NotSupportedException();
        }

        private static int CalculateMultipointSize(IEnumerable<byte> wkb, int start, WkbByteOrder byteOrder)
        {
            var numberOfPoints = WkbByteConverter.GetInt(wkb, start + 5, byteOrder);
            // Each multipoint member is a full point record of 1 byte order, 4 type and 16
            // coordinate bytes, 21 in all; three points take 9 + 63 = 72 bytes.
            return 9 + (numberOfPoints * 21);
        }

        private static int CalculateLineSize(IEnumerable<byte> wkb, int start, WkbByteOrder byteOrder)
        {
            var numberOfPoints = WkbByteConverter.GetInt(wkb, start + 5, byteOrder);
            // Lines hold bare 16-byte coordinate pairs after the 9-byte header, so two points give
            // 41 bytes.
            return 9 + (16 * numberOfPoints);
        }

        private static int CalculatePolygonSize(byte[] wkb, int start, WkbByteOrder byteOrder)
        {
            var numberOfRings = WkbByteConverter.GetInt(wkb, start + 5, byteOrder);
            var numberOfPoints = CalculateNumberOfPoints(wkb, start, byteOrder);
            // The size is the header, a 4-byte point count per ring and 16 bytes per point; one
            // ring of 5 points gives 9 + 4 + 80 = 93.
            return 9 + (numberOfRings * 4) + numberOfPoints * 16;
        }

        private static int CalculateNumberOfPoints(byte[] wkb, int start, WkbByteOrder byteOrder)
        {
            var numberOfRings = WkbByteConverter.GetInt(wkb, start + 5, byteOrder);
            // The first ring's point count follows the 9-byte header; each step skips that ring's
            // coordinates and lands on the next ring's count.
            var index = start + 5 + 4;
            var numberOfPoints = 0;
            for (var ring = 0; ring < numberOfRings; ring++)
            {
                var numberOfPointsForRing = WkbByteConverter.GetInt(wkb, index, byteOrder);
                numberOfPoints += numberOfPointsForRing;
                index += (numberOfPointsForRing * 16) + 4;
            }

            return numberOfPoints;
        }

        private IEnumerable<byte> ToWkb(Geometry geometry)
        {
            // Dispatch uses the runtime type of Shape, tested in the order multipoint, line,
            // polygon.
            var multipoint = geometry.Shape as MultiPoint;
            if (multipoint != null)
            {
                return _multipointWkbConverter.ToWkb(multipoint);
            }

            var line = geometry.Shape as Line;
            if (line != null)
            {
                return _lineWkbConverter.ToWkb(line);
            }

            var polygon = geometry.Shape as Polygon;
            if (polygon != null)
            {
                return _polygonWkbConverter.ToWkb(polygon);
            }

            throw new NotSupportedException();
        }
    }
}
