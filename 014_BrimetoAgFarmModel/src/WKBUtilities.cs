/*
 * Converts geometries to and from a binary layout: one leading type byte (0 point, 1 line, 2
 * polygon, 3 multipolygon), followed by nested counts and coordinates. Writers and readers mirror
 * each other level by level, from multipolygon to polygons to rings to points, so each Read method
 * must consume exactly what its Write counterpart produced. Counts are 4-byte integers, and each
 * point is three 8-byte doubles in longitude, latitude, altitude order, little-endian as
 * BinaryWriter writes them.
 */
using System;
using System.IO;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel
{
    public class WKBUtilities
    {
        public static IGeometry ParseGeometryByteArray(byte[] geometryBytes)
        {
            using (MemoryStream memStream = new MemoryStream(geometryBytes))
            using (BinaryReader reader = new BinaryReader(memStream))
            {
                // The first byte selects the reader, and the remaining bytes are read in the order
                // the matching Write method wrote them.
                var o = reader.ReadByte();
                switch (o)
                {
                    case 0:
                        return ReadPoint(reader);

                    case 1:
                        return ReadLine(reader);

                    case 2:
                        return ReadPolygon(reader);

                    case 3:
                        return ReadMultiPolygon(reader);

                    default:
                        // Any other leading byte is rejected. An empty array fails earlier,
                        // because ReadByte throws at the end of the stream.
                        throw new Exception("Unknown type");
                }
            }
        }

        public static byte[] ToByteArray(IGeometry geometry)
        {
            using (MemoryStream memStream = new MemoryStream())
            {
                using (BinaryWriter writer = new BinaryWriter(memStream))
                {
                    // Only these four kinds are written, and any other geometry produces an empty
                    // array.
                    if (geometry is Point)
                    {
                        writer.Write((Byte) 0);
                        // A point takes 25 bytes: the type byte plus three doubles.
                        WritePoint(writer, (Point) geometry);
                    }
                    else if (geometry is Line)
                    {
                        writer.Write((Byte) 1);
                        // A line of two points takes 1 + 4 + 48 = 53 bytes.
                        WriteLine(writer, (Line) geometry);
                    }
                    else if (geometry is Polygon)
                    {
                        writer.Write((Byte)2);
                        WritePolygon(writer, (Polygon)geometry);
                    }
                    else if (geometry is MultiPolygon)
                    {
                        writer.Write((Byte)3);
                        WriteMultiPolygon(writer, (MultiPolygon)geometry);
                    }
                }
                // ToArray is called after the writer is disposed, so everything is flushed. A
                // MemoryStream still returns its contents after it has been closed.
                return memStream.ToArray();
            }
        }

        private static void WriteMultiPolygon(BinaryWriter writer, MultiPolygon multiPoly)
        {
            // The polygon count comes before the polygons, and ReadMultiPolygon uses it as its
            // loop bound.
            writer.Write(multiPoly.Count);
            foreach (var poly in multiPoly)
            {
                WritePolygon(writer, poly);
            }
        }

        /// <summary>
        /// The ring count comes first, then every ring, as in the standard WKB polygon, and
        /// ReadPolygon reads them all back, holes included.
        /// </summary>
        private static void WritePolygon(BinaryWriter writer, Polygon polygon)
        {
            writer.Write(polygon.Count);
            if (polygon.Count > 0)
            {
                foreach (Line line in polygon)
                {
                    WriteLine(writer, line);
                }
            }
        }

        private static void WriteLine(BinaryWriter writer, Line line)
        {
            // The vertex count comes before the points. ReadLine reads it back as unsigned, which
            // gives the same value for any non-negative count.
            writer.Write(line.Count);
            foreach (Point point in line)
            {
                WritePoint(writer, point);
            }
        }

        private static void WritePoint(BinaryWriter writer, Point point)
        {
            var lon = (double) point.Longitude;
            var lat = (double) point.Latitude;
            // A missing altitude is written as 0, so it reads back as 0, not null.
            var alt = (double) (point.Altitude ?? 0);
            writer.Write(lon);
            writer.Write(lat);
            writer.Write(alt);
        }

        private static MultiPolygon ReadMultiPolygon(BinaryReader reader)
        {
            // Number of sub polygons
            var num = reader.ReadInt32();

            var mp = new MultiPolygon();
            // A count of zero yields an empty MultiPolygon.
            for (int i = 0; i < num; i++)
            {
                var polygon = ReadPolygon(reader);

                mp.Add(polygon);
            }
            return mp;
        }

        private static Polygon ReadPolygon(BinaryReader reader)
        {
            var polygon = new Polygon();
            var numRings = reader.ReadInt32();
            for (int i = 0; i < numRings; i++)
                polygon.Add(ReadLine(reader));
            return polygon;
        }

        private static Line ReadLine(BinaryReader reader)
        {
            var numVertices = reader.ReadUInt32();
            Line line = new Line();
            for (int i = 0; i < numVertices; i++)
            {
                Point point = ReadPoint(reader);
                line.Add(point);
            }
            return line;
        }

        private static Point ReadPoint(BinaryReader reader)
        {
            // Must read in the same longitude, latitude, altitude order that WritePoint writes.
            var lon = reader.ReadDouble();
            var lat = reader.ReadDouble();
            var alt = reader.ReadDouble();
            return new Point {Longitude = lon, Latitude = lat, Altitude = alt};
        }
    }
}
