/*
 * Writes a shapefile as three files that share one base path: the main geometry file, its index
 * and a DBF attribute table. The constructor writes 100-byte headers with a placeholder length and
 * bounds. Each Write appends one geometry record and its index entry, passes the attribute values
 * to the DBF builder and widens the running bounds. Dispose must be called to finish the files: it
 * patches the real length and bounds into the main header, copies that header into the index with
 * the index's own length, and closes all three writers. Lengths and offsets are counted in 16-bit
 * words and written big-endian; coordinates and counts are little-endian.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel.Shared.ShapeFile
{
    /// <summary>
    /// Writes to a ShapeFile
    /// </summary>
    public class ShapeFileBuilder : IDisposable
    {
        private BinaryWriter _shapeFile;

        private BinaryWriter _shxFile;

        private DBFBuilder _dbfBuilder;

        /// <summary>
        /// Record number for the next Write; records are numbered from 1, and the number grows
        /// after each written geometry.
        /// </summary>
        private int _recordNum;

        private ShapeType _shapeType;

        /// <summary>
        /// Running bounding box over every written record, seeded with opposite extremes so the
        /// first Math.Min or Math.Max takes the real coordinate. If no record is written, these
        /// extremes are what Dispose puts in the header.
        /// </summary>
        private double _hdrMinX;

        private double _hdrMinY;

        private double _hdrMaxX;

        private double _hdrMaxY;

        private double _hdrMinZ;

        private double _hdrMaxZ;

        /// <summary>
        /// Creates a ShapeFileBuilder to write to a file
        /// </summary>
        /// <param name="filename">shapefile to write</param>
        /// <param name="columns">database columns definition</param>
        /// <param name="shapeType">shape type to write</param>
        public ShapeFileBuilder(string filename, List<DBaseColumn> columns,
            ShapeType shapeType)
        {
            _shapeFile = new BinaryWriter(
                new FileStream(filename, FileMode.Create));
            string dbfFile = Path.ChangeExtension(filename, "dbf");
            _dbfBuilder = new DBFBuilder(dbfFile, columns);
            string shxFile = Path.ChangeExtension(filename, "shx");
            _shxFile = new BinaryWriter(
                new FileStream(shxFile, FileMode.Create));

            // File code at byte 0, then 20 zero bytes fill offsets 4 to 23, up to the file-length
            // field.
            _shapeFile.WriteBigEndian(9994);
            var nullBytes20 = new byte[20];
            _shapeFile.Write(nullBytes20, 0, nullBytes20.Length);
            // File-length placeholder at byte 24, in 16-bit words: 50 words is the 100-byte header
            // alone. Dispose overwrites it.
            _shapeFile.WriteBigEndian(50);
            _shapeFile.Write(1000);
            _shapeType = shapeType;

            _shapeFile.Write((int)_shapeType);
            _hdrMinX = Double.MaxValue;
            _hdrMinY = Double.MaxValue;
            _hdrMinZ = Double.MaxValue;
            _hdrMaxX = Double.MinValue;
            _hdrMaxY = Double.MinValue;
            _hdrMaxZ = Double.MinValue; // To write the final box
            // These eight zero doubles fill bytes 36 to 99. Dispose seeks back to 36 and writes
            // the final box there.
            _shapeFile.Write(0.0);  // MinX
            _shapeFile.Write(0.0);  // MinY
            _shapeFile.Write(0.0);  // MaxX
            _shapeFile.Write(0.0);  // MaxY
            _shapeFile.Write(0.0);  // MinZ
            _shapeFile.Write(0.0);  // MaxZ
            _shapeFile.Write(0.0);  // MinM
            _shapeFile.Write(0.0);  // MaxM
            // Reserves the index header so the first index entry starts at byte 100; Dispose fills
            // it from the main header.
            _shxFile.Write(new byte[100]);

            _recordNum = 1;
        }

        private bool IsShapeZ
        {
            get { return _shapeType == ShapeType.PointZ ||
                _shapeType == ShapeType.PolyLineZ ||
                _shapeType == ShapeType.PolygonZ; }
        }

        private bool IsShapeM
        {
            get
            {
                return _shapeType == ShapeType.PointM ||
                    _shapeType == ShapeType.PolyLineM ||
                    _shapeType == ShapeType.PolygonM;
            }
        }

        /// <summary>
        /// Z types also carry an M block, so this test decides when the M range and M values are
        /// written. For Z types the Z block comes first.
        /// </summary>
        private bool IsShapeZorM
        {
            get
            {
                return IsShapeZ || IsShapeM;
            }
        }

        /// <summary>
        /// Accepts the plain, Z or M variant of the geometry's family. Any other geometry class
        /// throws here, so Write rejects it before anything is written.
        /// </summary>
        private bool IsValidShapeType(IGeometry geometry)
        {
            if (geometry is Polygon || geometry is MultiPolygon)
                return _shapeType == ShapeType.Polygon ||
                    _shapeType == ShapeType.PolygonZ ||
                    _shapeType == ShapeType.PolygonM;

            if (geometry is Point)
                return _shapeType == ShapeType.Point ||
                    _shapeType == ShapeType.PointZ ||
                    _shapeType == ShapeType.PointM;

            if (geometry is Line || geometry is MultiLine)
                return _shapeType == ShapeType.PolyLine ||
                    _shapeType == ShapeType.PolyLineZ ||
                    _shapeType == ShapeType.PolyLineM;

            throw new InvalidOperationException();
        }

        /// <summary>
        /// Writes a shape to the shapefile
        /// </summary>
        /// <param name="geometry">geometry to write, 
        /// must be of the shapefile specified type</param>
        /// <param name="values">values indexed by column name</param>
        /// <returns></returns>
        public bool Write(IGeometry geometry, IDictionary<string, object> values)
        {
            if (!IsValidShapeType(geometry))
                throw new InvalidOperationException();

            // The index offset is the main file position in words, taken before the record header;
            // the first record at byte 100 gets 50. WritePoint or WriteMultiObject then writes the
            // content length to both files, completing both 8-byte headers.
            _shxFile.WriteBigEndian((int)_shapeFile.BaseStream.Position / 2);
            _shapeFile.WriteBigEndian(_recordNum);

            // Single polygons and lines are wrapped in a one-member collection so they share the
            // multipart writer.
            if (geometry is Polygon)
            {
                var multipolygon = new MultiPolygon();
                multipolygon.Add((Polygon)geometry);
                WriteMultiPolygon(multipolygon);
            }
            else if (geometry is MultiPolygon)
            {
                WriteMultiPolygon((MultiPolygon)geometry);
            }
            else if (geometry is Point)
            {
                WritePoint((Point)geometry);
            }
            else if (geometry is Line)
            {
                var multiline = new MultiLine();
                multiline.Add((Line)geometry);
                WriteMultiLine(multiline);
            }
            else if (geometry is MultiLine)
            {
                WriteMultiLine((MultiLine)geometry);
            }
            else
            {
                return false;
            }
            _recordNum++;
            // The DBF row follows the geometry, so record n of the main file stays paired with row
            // n of the table.
            return _dbfBuilder.Write(values);
        }

        private void WriteMultiLine(MultiLine multiline)
        {
            WriteMultiObject(multiline);
        }

        private void WritePoint(Point point)
        {
            // Length in words: 4 bytes of type plus 16 of X and Y is 20 bytes, or 10 words. M adds
            // one 8-byte value (14 words); Z adds a Z and an M value (18 words).
            int len = IsShapeZ ? 18 : IsShapeM ? 14 : 10;
            _shapeFile.WriteBigEndian(len);
            _shxFile.WriteBigEndian(len);

            // Longitude is X and latitude is Y throughout.
            _hdrMinX = Math.Min(point.Longitude, _hdrMinX);
            _hdrMinY = Math.Min(point.Latitude, _hdrMinY);
            _hdrMaxX = Math.Max(point.Longitude, _hdrMaxX);
            _hdrMaxY = Math.Max(point.Latitude, _hdrMaxY);
            if (IsShapeZ)
            {
                _hdrMinZ = Math.Min(point.Altitude ?? 0.0, _hdrMinZ);
                _hdrMaxZ = Math.Max(point.Altitude ?? 0.0, _hdrMaxZ);
            }

            _shapeFile.Write((int)_shapeType);
            _shapeFile.Write(point.Longitude);
            _shapeFile.Write(point.Latitude);
            // A missing altitude is written as 0.0, and the M value is always 0.0.
            if (IsShapeZ)
                _shapeFile.Write(point.Altitude ?? 0.0);
            if (IsShapeZorM)
                _shapeFile.Write(0.0);
        }

        private void WriteMultiPolygon(MultiPolygon multipolygon)
        {
            // Each ring of each polygon becomes one closed part, so an outer ring with one hole
            // gives two parts.
            WriteMultiObject(multipolygon.SelectMany(
                polygon =>
                polygon.Select(AsCloseCycle)));
        }

        /// <summary>
        /// Appends the first point again when the last point differs in longitude or latitude: A,
        /// B, C becomes A, B, C, A, while A, B, A stays unchanged. An empty list yields nothing,
        /// and a single point is yielded twice.
        /// </summary>
        private IEnumerable<Point> AsCloseCycle(IList<Point> line)
        {
            var iter = line.GetEnumerator();
            if (!iter.MoveNext()) yield break;
            Point firstPt = iter.Current;
            Point lastPt;
            yield return firstPt;
            if (!iter.MoveNext())
            {
                yield return firstPt;
                yield break;
            }

            do
            {
                lastPt = iter.Current;
                yield return iter.Current;
            } while (iter.MoveNext());

            if (firstPt.Longitude != lastPt.Longitude ||
                firstPt.Latitude != lastPt.Latitude)
            {
                yield return firstPt;
            }
        }

        /// <summary>
        /// The parts are lazy and are enumerated several times: for the counts, the part offsets,
        /// the points, the Z block and the M block. AsCloseCycle reruns on each pass. The header
        /// counts match the arrays only if every pass yields the same points.
        /// </summary>
        private void WriteMultiObject(IEnumerable<IEnumerable<Point>> allParts)
        {
            var allPoints = allParts.SelectMany(o => o);

            int numParts = allParts.Count();
            int numPoints = allPoints.Count();
            // 44 fixed bytes (type, box and the two counts) make 22 words. Each part index adds 2
            // words and each X/Y pair adds 8. One 5-point ring gives 22 + 2 + 40 = 64 words. The Z
            // and M blocks each add 8 words for the range plus 4 per point.
            int len = 22 + numParts * 2 + numPoints * 8;

            if (IsShapeZorM)
            {
                if (IsShapeZ)
                    len += 8 + numPoints * 4;
                len += 8 + numPoints * 4;
            }
            _shapeFile.WriteBigEndian(len);
            _shxFile.WriteBigEndian(len);


            _shapeFile.Write((int)_shapeType);
            WriteBox(allPoints);
            _shapeFile.Write(numParts);
            _shapeFile.Write(numPoints);

            // Each part entry is the index of that part's first point in the flat point array;
            // parts of 5 and 4 points give 0 and 5.
            int start = 0;
            foreach (var line in allParts)
            {
                _shapeFile.Write(start);
                start += line.Count();
            }

            foreach (var p in allPoints)
            {
                _shapeFile.Write(p.Longitude);
                _shapeFile.Write(p.Latitude);
            }
            // Null altitudes count as 0.0 in both the Z range and the Z array. The range also
            // widens the header's Z bounds.
            if (IsShapeZ)
            {
                double minZ = allPoints.Min(p => p.Altitude ?? 0.0);
                double maxZ = allPoints.Max(p => p.Altitude ?? 0.0);
                _hdrMinZ = Math.Min(_hdrMinZ, minZ);
                _hdrMaxZ = Math.Max(_hdrMaxZ, maxZ);

                _shapeFile.Write(minZ);
                _shapeFile.Write(maxZ);
                foreach (var p in allPoints)
                {
                    _shapeFile.Write(p.Altitude ?? 0.0);
                }
            }
            // M is not tracked, so both M and Z types get a zero M range and a zero for every
            // point.
            if (IsShapeZorM)
            {
                // MinM/MaxM -> not supported
                double minM = 0;
                double maxM = 0;
                _shapeFile.Write(minM);
                _shapeFile.Write(maxM);
                // M Array -> not supported
                foreach (var p in allPoints)
                {
                    _shapeFile.Write(0.0);
                }
            }
        }

        private void WriteBox(IEnumerable<Point> allPoints)
        {
            var p = allPoints.First();
            // The local names are crossed: minX/maxX track latitude and minY/maxY track longitude.
            // The writes below therefore come out as Xmin, Ymin, Xmax, Ymax with longitude as X.
            // An empty point sequence makes First throw InvalidOperationException.
            double minX = p.Latitude; double maxX = p.Latitude;
            double minY = p.Longitude; double maxY = p.Longitude;
            foreach (var pos in allPoints)
            {
                minX = minX > pos.Latitude ? pos.Latitude : minX;
                maxX = maxX < pos.Latitude ? pos.Latitude : maxX;
                minY = minY > pos.Longitude ? pos.Longitude : minY;
                maxY = maxY < pos.Longitude ? pos.Longitude : maxY;
            }
            _hdrMinX = Math.Min(minY, _hdrMinX);
            _hdrMinY = Math.Min(minX, _hdrMinY);
            _hdrMaxX = Math.Max(maxY, _hdrMaxX);
            _hdrMaxY = Math.Max(maxX, _hdrMaxY);

            _shapeFile.Write(minY);
            _shapeFile.Write(minX);
            _shapeFile.Write(maxY);
            _shapeFile.Write(maxX);
        }

        public void Dispose()
        {
            _shapeFile.Seek(24, SeekOrigin.Begin);
            // Patches the whole main file length, in words, into byte 24.
            _shapeFile.WriteBigEndian((int)_shapeFile.BaseStream.Length / 2);
            _shapeFile.Seek(36, SeekOrigin.Begin);
            _shapeFile.Write(_hdrMinX);
            _shapeFile.Write(_hdrMinY);
            _shapeFile.Write(_hdrMaxX);
            _shapeFile.Write(_hdrMaxY);
            // The Z bounds follow the box at byte 68. For other types those header bytes stay
            // zero.
            if (IsShapeZ)
            {
                _shapeFile.Write(_hdrMinZ);
                _shapeFile.Write(_hdrMaxZ);
            }

            // Reads the finished 100-byte header back from the same stream, which FileMode.Create
            // opened for reading and writing.
            var buffer = new byte[100];
            _shapeFile.Seek(0, SeekOrigin.Begin);
            _shapeFile.BaseStream.Read(buffer, 0, buffer.Length);


            // Only the length differs in the copy: 100 header bytes plus two 8-byte entries give
            // 58 words.
            buffer.SetBigEndian(24, (int)_shxFile.BaseStream.Length / 2);

            _shxFile.Seek(0, SeekOrigin.Begin);
            _shxFile.Write(buffer, 0, buffer.Length);

            _shapeFile.Close();
            _shapeFile = null;
            _shxFile.Close();
            _shxFile = null;
            // The DBF builder is closed last; it already patched its record count on every Write.
            _dbfBuilder.Dispose();
            _dbfBuilder = null;
        }
    }

    /// <summary>
    /// Utility extensions to expose the BigEndian binary format used in Shapefiles
    /// </summary>
    public static class ShapeFileBuilderExtensions
    {
        /// <summary>
        /// Sets the bytes at specified offset to the bigendian representation of value.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="offset"></param>
        /// <param name="value"></param>
        public static void SetBigEndian(this byte[] buffer, int offset, int value)
        {
            // Most significant byte first: 9994 becomes 00 00 27 0A.
            buffer[offset] = (byte)(value >> 24);
            buffer[offset + 1] = (byte)(value >> 16);
            buffer[offset + 2] = (byte)(value >> 8);
            buffer[offset + 3] = (byte)(value);
        }

        /// <summary>
        /// Writes the specified int value as a BigEndian int
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        public static void WriteBigEndian(this BinaryWriter writer, int value)
        {
            // BinaryWriter.Write(int) is little-endian, so big-endian fields go through this
            // buffer instead.
            var buffer = new byte[4];
            buffer.SetBigEndian(0, value);
            writer.Write(buffer, 0, 4);
        }
    }
}
